/*
 * Builds, shows and charts BatterieChaude objects on a shared ZedGraph pane. A 16-row grid holds
 * the inputs: the inlet name, temperature and relative humidity, the outlet name and temperature,
 * and the air flow. The Calculer button builds a BatterieChaude from those cells and writes its
 * computed values back into the grid. The Dessiner button then stores the result in Batteries,
 * adds its name to ComboBC and draws it as a two-point line with three text labels; if a curve
 * with that name is already on the pane, the old list entry and chart objects are replaced.
 * Picking a name in the combo reloads a stored entry into the grid, and Effacer removes the
 * selected entry from the list, the combo and the chart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using air_humide;
using System.Collections;


namespace PointAirHumid
{
	/// <summary>
	/// Description résumée de BCForm.
	/// </summary>
	public class BCForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// True while Entree holds a point picked through the Pt_Proj dialog. It is set in
        /// PBC_MouseDoubleClick and cleared when the inlet temperature or humidity cell starts
        /// editing.
        /// </summary>
        private bool etat = false;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// Every method addresses rows by fixed index: 0 name, 1 altitude, 2 pressure, 3
        /// temperature, 4 relative humidity, 5 to 11 derived properties, 12 entry name, 13 air
        /// flow, 14 mass flow, 15 power. Column 1 is the inlet and column 2 the outlet.
        /// </summary>
        private System.Windows.Forms.DataGridView PBC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Propertie;
        private System.Windows.Forms.DataGridViewTextBoxColumn PE;
        private System.Windows.Forms.DataGridViewTextBoxColumn PS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.ToolStripButton toolStripButtonValidate;
        private System.Windows.Forms.ToolStripButton toolStripButtonCalculer;
        private System.Windows.Forms.ToolStripButton toolStripButtonEffacer;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        public System.Windows.Forms.ToolStripComboBox ComboBC;
        /// <summary>
        /// Latest result of Calculer_BC. The validate handler adds this same object to Batteries
        /// and draws it.
        /// </summary>
        public BatterieChaude BatC = new BatterieChaude();
        /// <summary>
        /// Inlet point given to the BatterieChaude constructor. It is rebuilt from the grid unless
        /// etat keeps a picked point.
        /// </summary>
        private PointHR Entree = new PointHR();
        /// <summary>
        /// Stored entries, matched to combo items and chart objects only by their name, so list
        /// order and combo order can differ.
        /// </summary>
        public ArrayList Batteries = new ArrayList();
        private BatterieChaude Batterie_index = new BatterieChaude();
        /// <summary>
        /// Position in Batteries of the last name match, or -1 when nothing is selected, which
        /// Effacer checks. A search that finds no match leaves it unchanged.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Public and assigned in Dessiner_BC. The validate and Effacer handlers read its CurveList
        /// and GraphObjList, so it must already refer to the chart pane when they run.
        /// </summary>
        public GraphPane myPane;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Metres, as the [m] unit cell shows. pabs is in Pa and is derived from it only in
        /// BCForm_Load.
        /// </summary>
        private double altitude;
        public double pabs;


		/// <summary>
		/// Sixteen rows are added because BCForm_Load and every other method index rows 0 to 15
		/// directly. Fewer rows would throw on first access.
		/// </summary>
		public BCForm()
		{
			//
			// Neded for Windows Form designer.
			//
			InitializeComponent();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
            PBC.Rows.Add();
        }

        /// <summary>
        /// Only stores the value. Since pabs is computed in BCForm_Load, calling this after the
        /// form has loaded changes neither the pressure shown nor the one used in calculations.
        /// </summary>
        public void SetAltitude(double alt)
        {
            altitude = alt;
        }


        /// <summary>
        /// Returns pressure in Pa as 101325 × (1 − 0.000022577·altitude)^5.2559, with the power
        /// written as exp(5.2559·ln(base)). For example, 0 m gives 101325 Pa and 1000 m gives a
        /// base of 0.977423 and a result of about 89865 Pa. At an altitude where the base is zero
        /// or negative, Math.Log returns −∞ or NaN.
        /// </summary>
        private double pression(double altitude)
        {
            return 101325 * Math.Exp(Math.Log(1 - 0.000022577 * altitude) * 5.2559);

        }
		
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BCForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCalculer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonValidate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEffacer = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.ComboBC = new System.Windows.Forms.ToolStripComboBox();
            this.PBC = new System.Windows.Forms.DataGridView();
            this.Propertie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBC)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCalculer,
            this.toolStripButtonValidate,
            this.toolStripButtonEffacer,
            this.toolStripLabel1,
            this.ComboBC});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(329, 37);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonCalculer
            // 
            this.toolStripButtonCalculer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCalculer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCalculer.Image")));
            this.toolStripButtonCalculer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCalculer.Name = "toolStripButtonCalculer";
            this.toolStripButtonCalculer.Size = new System.Drawing.Size(34, 34);
            this.toolStripButtonCalculer.Text = "Calculer";
            this.toolStripButtonCalculer.Click += new System.EventHandler(this.toolStripButtonCalculer_Click);
            // 
            // toolStripButtonValidate
            // 
            this.toolStripButtonValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonValidate.Enabled = false;
            this.toolStripButtonValidate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonValidate.Image")));
            this.toolStripButtonValidate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonValidate.Name = "toolStripButtonValidate";
            this.toolStripButtonValidate.Size = new System.Drawing.Size(34, 34);
            this.toolStripButtonValidate.Text = "Dessiner";
            this.toolStripButtonValidate.Click += new System.EventHandler(this.toolStripButtonValidate_Click);
            // 
            // toolStripButtonEffacer
            // 
            this.toolStripButtonEffacer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEffacer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEffacer.Image")));
            this.toolStripButtonEffacer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEffacer.Name = "toolStripButtonEffacer";
            this.toolStripButtonEffacer.Size = new System.Drawing.Size(34, 34);
            this.toolStripButtonEffacer.Text = "Effacer";
            this.toolStripButtonEffacer.Click += new System.EventHandler(this.toolStripButtonEffacer_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(32, 34);
            this.toolStripLabel1.Text = "Nom:";
            // 
            // ComboBC
            // 
            this.ComboBC.BackColor = System.Drawing.Color.LightGreen;
            this.ComboBC.Name = "ComboBC";
            this.ComboBC.Size = new System.Drawing.Size(121, 37);
            this.ComboBC.SelectedIndexChanged += new System.EventHandler(this.ComboBC_SelectedIndexChanged);
            this.ComboBC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBC_KeyPress);
            // 
            // PBC
            // 
            this.PBC.AllowUserToAddRows = false;
            this.PBC.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PBC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.PBC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PBC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Propertie,
            this.PE,
            this.PS,
            this.Unit});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PBC.DefaultCellStyle = dataGridViewCellStyle2;
            this.PBC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBC.Location = new System.Drawing.Point(0, 37);
            this.PBC.Name = "PBC";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PBC.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.PBC.Size = new System.Drawing.Size(329, 396);
            this.PBC.TabIndex = 1;
            this.PBC.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PBC_MouseDoubleClick);
            this.PBC.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.PBC_CellBeginEdit);
            // 
            // Propertie
            // 
            this.Propertie.HeaderText = "Propriété";
            this.Propertie.Name = "Propertie";
            // 
            // PE
            // 
            this.PE.HeaderText = "EntréeBC";
            this.PE.Name = "PE";
            this.PE.Width = 70;
            // 
            // PS
            // 
            this.PS.HeaderText = "SortieBC";
            this.PS.Name = "PS";
            this.PS.Width = 70;
            // 
            // Unit
            // 
            this.Unit.HeaderText = "Unité";
            this.Unit.Name = "Unit";
            this.Unit.Width = 45;
            // 
            // BCForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 433);
            this.Controls.Add(this.PBC);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BCForm";
            this.Text = "Batterie Chaude";
            this.Load += new System.EventHandler(this.BCForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        /// <summary>
        /// Runs before the form is first shown. It must follow SetAltitude and the filling of
        /// Batteries, because it reads both.
        /// </summary>
        private void BCForm_Load(object sender, EventArgs e)
        {
            // Calculer_BC passes this pressure to every inlet PointHR it builds.
            pabs = pression(altitude);

            foreach (BatterieChaude B in Batteries)
            {
                // A name is only added if the combo does not hold it yet.
                int pos = ComboBC.Items.IndexOf(B.name);

                if ( pos == -1)
                {ComboBC.Items.Add(B.name);}
            }

            PBC.Rows[0].Cells[0].Value = "Point";
            PBC.Rows[0].Cells[0].ReadOnly = false;
            PBC.Rows[1].Cells[0].Value = "Altitude";
            PBC.Rows[1].Cells[0].ReadOnly = true;
            PBC.Rows[2].Cells[0].Value = "Pression";
            PBC.Rows[2].Cells[0].ReadOnly = true;
            PBC.Rows[3].Cells[0].Value = "Température";
            PBC.Rows[3].Cells[0].ReadOnly = true;
            PBC.Rows[4].Cells[0].Value = "Humidité rel.";
            PBC.Rows[4].Cells[0].ReadOnly = true;
            PBC.Rows[5].Cells[0].Value = "Humidité abs.";
            PBC.Rows[5].Cells[0].ReadOnly = true;
            PBC.Rows[6].Cells[0].Value = "Enthalpie";
            PBC.Rows[6].Cells[0].ReadOnly = true;
            PBC.Rows[7].Cells[0].Value = "Volume spécifique";
            PBC.Rows[7].Cells[0].ReadOnly = true;
            PBC.Rows[8].Cells[0].Value = "T rosée";
            PBC.Rows[8].Cells[0].ReadOnly = true;
            PBC.Rows[9].Cells[0].Value = "T humide";
            PBC.Rows[9].Cells[0].ReadOnly = true;
            PBC.Rows[10].Cells[0].Value = "Pression Sat";
            PBC.Rows[10].Cells[0].ReadOnly = true;
            PBC.Rows[11].Cells[0].Value = "Pression Vap";
            PBC.Rows[11].Cells[0].ReadOnly = true;
            PBC.Rows[12].Cells[0].Value = "Batterie Chaude";
            PBC.Rows[12].Cells[0].ReadOnly = true;
            PBC.Rows[12].DefaultCellStyle.BackColor = System.Drawing.Color.LightSlateGray;
            PBC.Rows[13].Cells[0].Value = "Débit d'air";
            PBC.Rows[13].Cells[0].ReadOnly = true;
            PBC.Rows[14].Cells[0].Value = "Débit massique";
            PBC.Rows[14].Cells[0].ReadOnly = true;
            PBC.Rows[15].Cells[0].Value = "Puissance";
            PBC.Rows[15].Cells[0].ReadOnly = true;

            PBC.Rows[0].Cells[3].ReadOnly = true;
            PBC.Rows[1].Cells[3].Value = "[m]";
            PBC.Rows[1].Cells[3].ReadOnly = true;
            PBC.Rows[2].Cells[3].Value = "[Pa]";
            PBC.Rows[2].Cells[3].ReadOnly = true;
            PBC.Rows[3].Cells[3].Value = "[°C]";
            PBC.Rows[3].Cells[3].ReadOnly = true;
            PBC.Rows[4].Cells[3].Value = "[%]";
            PBC.Rows[4].Cells[3].ReadOnly = true;
            PBC.Rows[5].Cells[3].Value = "[g/kg]";
            PBC.Rows[5].Cells[3].ReadOnly = true;
            PBC.Rows[6].Cells[3].Value = "[kJ/kg]";
            PBC.Rows[6].Cells[3].ReadOnly = true;
            PBC.Rows[7].Cells[3].Value = "[m3/kg]";
            PBC.Rows[7].Cells[3].ReadOnly = true;
            PBC.Rows[8].Cells[3].Value = "[°C]";
            PBC.Rows[8].Cells[3].ReadOnly = true;
            PBC.Rows[9].Cells[3].Value = "[°C]";
            PBC.Rows[9].Cells[3].ReadOnly = true;
            PBC.Rows[10].Cells[3].Value = "[KPa]";
            PBC.Rows[10].Cells[3].ReadOnly = true;
            PBC.Rows[11].Cells[3].Value = "[kPa]";
            PBC.Rows[11].Cells[3].ReadOnly = true;

            // Green marks the cells meant for typing: the point names, the inlet temperature and
            // humidity, the outlet temperature and the air flow.
            PBC.Rows[0].Cells[1].ReadOnly = false;
            PBC.Rows[0].Cells[1].Style.BackColor = System.Drawing.Color.LightGreen;
            PBC.Rows[1].Cells[1].Value = Convert.ToString(altitude);
            PBC.Rows[2].Cells[1].Value = Convert.ToString(pabs);
            PBC.Rows[3].Cells[1].ReadOnly = false;
            PBC.Rows[3].Cells[1].Style.BackColor = System.Drawing.Color.LightGreen;
            PBC.Rows[4].Cells[1].ReadOnly = false;
            PBC.Rows[4].Cells[1].Style.BackColor = System.Drawing.Color.LightGreen;

            PBC.Rows[0].Cells[2].ReadOnly = false;
            PBC.Rows[0].Cells[2].Style.BackColor = System.Drawing.Color.LightGreen;
            PBC.Rows[1].Cells[2].Value = Convert.ToString(altitude);
            PBC.Rows[2].Cells[2].Value = Convert.ToString(pabs);
            PBC.Rows[3].Cells[2].ReadOnly = false;
            PBC.Rows[3].Cells[2].Style.BackColor = System.Drawing.Color.LightGreen;

            PBC.Rows[13].Cells[1].ReadOnly = false;
            PBC.Rows[13].Cells[1].Style.BackColor = System.Drawing.Color.LightGreen;
            PBC.Rows[15].Cells[1].ReadOnly = true;

            // Rows 13 to 15 hold a single value in column 1, so their units sit in the outlet
            // column rather than the unit column.
            PBC.Rows[13].Cells[2].Value = "[m3/h]";
            PBC.Rows[14].Cells[2].Value = "[kg/s]";
            PBC.Rows[15].Cells[2].Value = "[kW]";
        }

        /// <summary>
        /// Handles three cases, keyed on ComboBC.Text. A known name with no curve redraws the
        /// stored entry. A known name with a curve replaces the old entry with a fresh calculation.
        /// A new name is calculated, stored and drawn. Every successful path disables the button
        /// again, so each draw needs a new click on Calculer.
        /// </summary>
        private void toolStripButtonValidate_Click(object sender, EventArgs e)
        {
            if (ComboBC.Text == "")
            MessageBox.Show("Spécifier le nom de la batterie chaude");
            else
            {

            int pos = ComboBC.Items.IndexOf(ComboBC.Text);

            if (pos != -1)
            {

                int nb = myPane.CurveList.IndexOfTag(ComboBC.Text);

                // The name is known but not drawn, so the stored BatterieChaude found by Selection
                // is drawn, not the grid contents.
                if (nb < 0)
                {
                    Selection();
                    Dessiner_BC(Batterie_index);
                    toolStripButtonValidate.Enabled = false;
                }
                else
                {
                    Selection();
                    // The list entry is removed at the list position found by Selection; the
                    // combo keeps its own order.
                    Batteries.RemoveAt(index);

                    int indexCourbe = myPane.CurveList.IndexOfTag(Batterie_index.name);
                    int indexTexte = this.myPane.GraphObjList.IndexOfTag(Batterie_index.name);

                    if (indexCourbe < 0)
                    {
                        MessageBox.Show("le point demander n'existe pas");
                    }
                    else
                    {
                        myPane.CurveList.RemoveAt(indexCourbe);

                        if (indexTexte < 0)
                        {
                            MessageBox.Show("le texte du point demander n'existe pas");
                        }
                        else
                        {
                            // Dessiner_BC adds the two point labels just before the tagged name
                            // label. Removing the highest index first keeps the lower two valid;
                            // for example, a name label at 7 removes 7, then 6, then 5.
                            myPane.GraphObjList.RemoveAt(indexTexte);
                            myPane.GraphObjList.RemoveAt(indexTexte - 1);
                            myPane.GraphObjList.RemoveAt(indexTexte - 2);
                            Psychro.grf.zg1.AxisChange();
                            Psychro.grf.Refresh();
                            index = -1;

                            // The replacement is recomputed from the grid as it stands now, so
                            // edits made since the last Calculer click are included.
                            Calculer_BC();
                            Batteries.Add(BatC);
                            Dessiner_BC(BatC);
                            toolStripButtonValidate.Enabled = false;
                        }
                    }

                }
            }
            else
            {
                // A new name goes into the combo first, so the next validation with this name
                // takes the replace path.
                ComboBC.Items.Add(ComboBC.Text);
                Calculer_BC();
                Batteries.Add(BatC);
                Dessiner_BC(BatC);
                toolStripButtonValidate.Enabled = false;
            }
            }
        }


        /// <summary>
        /// Builds a BatterieChaude from the grid: the inlet point, the outlet temperature in row 3
        /// column 2 and the air flow in row 13. It stores the result in BatC and redisplays it
        /// through afficher. It neither stores nor draws the result.
        /// </summary>
        private void Calculer_BC()
        {

            // After a point has been picked for the inlet through the double-click dialog, etat is
            // true until the inlet temperature or humidity is typed, and the picked PointHR is
            // used as the inlet instead of rebuilding it from the grid cells.
            if (!etat)
            {
                Entree = new PointHR(Convert.ToString(PBC.Rows[0].Cells[1].Value), Convert.ToDouble(PBC.Rows[3].Cells[1].Value), Convert.ToDouble(PBC.Rows[4].Cells[1].Value), pabs);
            }
            
            double Ts = Convert.ToDouble(PBC.Rows[3].Cells[2].Value);
            double debit_air = Convert.ToDouble(PBC.Rows[13].Cells[1].Value);

            BatterieChaude Batterie = new BatterieChaude(Entree, Ts, debit_air);

            Batterie.name = ComboBC.Text;
            // Point names come from the name cells in row 0, not from the combo, which supplies
            // only the entry name.
            Batterie.PE.Set_Name(Convert.ToString(PBC.Rows[0].Cells[1].Value));
            Batterie.PS.Set_Name(Convert.ToString(PBC.Rows[0].Cells[2].Value));

            BatC = Batterie;

            afficher(BatC);

        }

        /// <summary>
        /// Draws from PE to PS with temperature on X and x·1000, the g/kg value of grid row 5, on
        /// Y. It then adds three labels in a fixed order: inlet name, outlet name, then the entry
        /// name. Both removal paths depend on that order.
        /// </summary>
        public void Dessiner_BC(BatterieChaude C)
        {
            myPane = Psychro.grf.zg1.GraphPane;
            myPane.Tag = "BFPane";

            PointPairList liste = new PointPairList();

            liste.Add(C.PE.t, C.PE.x * 1000d);
            liste.Add(C.PS.t, C.PS.x * 1000d);

            LineItem myCurve = myPane.AddCurve(" ", liste, Color.Red, SymbolType.Circle);
            // The curve tag is the entry name. IndexOfTag looks curves up by this name in the
            // validate and Effacer handlers.
            myCurve.Tag = C.name;
            myCurve.Line.Width = 2.0f;
            myCurve.Line.IsAntiAlias = true;
            myCurve.Symbol.Fill = new Fill(Color.Red);
            myCurve.Symbol.Size = 4F;

            // The 0.4 is in Y-axis units, so it puts the label just above its point; a point at
            // 8.0 g/kg is labelled at 8.4.
            TextObj texte1 = new TextObj(C.PE.name, C.PE.t, C.PE.x * 1000d + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            texte1.ZOrder = ZOrder.G_BehindChartFill;
            texte1.FontSpec.Border.IsVisible = false;
            texte1.FontSpec.Fill.IsVisible = false;
            texte1.FontSpec.Angle = 0;
            texte1.FontSpec.Size = 6;
            myPane.GraphObjList.Add(texte1);

            TextObj texte2 = new TextObj(C.PS.name, C.PS.t, C.PS.x * 1000d + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            texte2.ZOrder = ZOrder.G_BehindChartFill;
            texte2.FontSpec.Border.IsVisible = false;
            texte2.FontSpec.Fill.IsVisible = false;
            texte2.FontSpec.Angle = 0;
            texte2.FontSpec.Size =6;
            myPane.GraphObjList.Add(texte2);

            // The name label sits at the segment midpoint. For example, PE (10 °C, 0.006) and PS
            // (30 °C, 0.008) place it at (20, 7.0).
            TextObj C_name = new TextObj(C.name, (C.PE.t + C.PS.t) / 2d, (C.PE.x + C.PS.x) * 1000d / 2d, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            // Only this label is tagged. The removal paths find it by name and treat the two
            // objects just before it as the point labels.
            C_name.Tag = C.name;
            C_name.ZOrder = ZOrder.G_BehindChartFill;
            C_name.FontSpec.Border.IsVisible = false;
            C_name.FontSpec.Fill.IsVisible = false;
            C_name.FontSpec.FontColor = Color.White;
            C_name.FontSpec.Fill = new Fill(Color.Blue);
            C_name.FontSpec.Angle = 0;
            C_name.FontSpec.Size = 6;
            myPane.GraphObjList.Add(C_name);

            Psychro.grf.zg1.AxisChange();
            Psychro.grf.zg1.Refresh();
        }


        /// <summary>
        /// Scans Batteries for entries whose name equals ComboBC.Text. With duplicates, the last
        /// match wins. If nothing matches, Batterie_index and index keep their previous values.
        /// </summary>
        private void Selection()
        {
            if (ComboBC.Items.Count > 0)
            {
                string choisi = ComboBC.Text;

                foreach (BatterieChaude C in Batteries)
                {
                    if (C.name == choisi)
                    {
                        Batterie_index = C;
                        index = Batteries.IndexOf(C);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same search as Selection and also shows each match in the grid through
        /// afficher.
        /// </summary>
        private void mise_a_jour_table()
        {
            if (ComboBC.Items.Count > 0)
            {
                string choisi = ComboBC.Text;

                foreach (BatterieChaude C in Batteries)
                {
                    if (C.name == choisi)
                    {
                        Batterie_index = C;
                        index = Batteries.IndexOf(C);
                        afficher(Batterie_index);

                    }
                }
            }
        }


        /// <summary>
        /// Writes computed values as formatted text. x is shown ×1000 in g/kg and pressures ÷1000
        /// in kPa.
        /// </summary>
        private void afficher(BatterieChaude C)
        {
            PBC.Rows[5].Cells[1].Value = (C.PE.x * 1000d).ToString("f2");
            PBC.Rows[6].Cells[1].Value = C.PE.h.ToString("f2");
            PBC.Rows[7].Cells[1].Value = C.PE.vs.ToString("f4");
            PBC.Rows[11].Cells[1].Value = (C.PE.pw / 1000d).ToString("f4");
            PBC.Rows[10].Cells[1].Value = (C.PE.pws / 1000d).ToString("f4");
            PBC.Rows[8].Cells[1].Value = C.PE.tr.ToString("f1");
            PBC.Rows[9].Cells[1].Value = C.PE.th.ToString("f1");

            PBC.Rows[4].Cells[2].Value = C.PS.hr.ToString("f1");
            PBC.Rows[5].Cells[2].Value = (C.PS.x * 1000d).ToString("f2");
            PBC.Rows[6].Cells[2].Value = C.PS.h.ToString("f2");
            PBC.Rows[7].Cells[2].Value = C.PS.vs.ToString("f4");
            PBC.Rows[11].Cells[2].Value = (C.PS.pw / 1000d).ToString("f4");
            PBC.Rows[10].Cells[2].Value = (C.PS.pws / 1000d).ToString("f4");
            PBC.Rows[8].Cells[2].Value = C.PS.tr.ToString("f1");
            PBC.Rows[9].Cells[2].Value = C.PS.th.ToString("f1");

            PBC.Rows[12].Cells[1].Value = C.name;
            PBC.Rows[15].Cells[1].Value = C.Puissance_totale.ToString("f2");

            // Mass flow equals DebitAir in m³/h divided by vs in m³/kg and by 3600 s/h. For
            // example, 3600 m³/h with vs 0.84 gives 1.19 kg/s.
            PBC.Rows[14].Cells[1].Value = (C.DebitAir / (C.PE.vs * 3600d)).ToString("f2");

            // The inputs are overwritten with rounded text, so the next Calculer_BC reads these
            // rounded values, for example a temperature of 21.37 becomes 21.4.
            PBC.Rows[0].Cells[1].Value = C.PE.name;
            PBC.Rows[3].Cells[1].Value = C.PE.t.ToString("f1");
            PBC.Rows[4].Cells[1].Value = C.PE.hr.ToString("f1");

            PBC.Rows[0].Cells[2].Value = C.PS.name;
            PBC.Rows[3].Cells[2].Value = C.PS.t.ToString("f1");
            PBC.Rows[13].Cells[1].Value = C.DebitAir.ToString("f0");

        }

        private void PBC_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A typed inlet temperature or humidity replaces the picked point.
            if (e.ColumnIndex == 1 && (e.RowIndex == 3 || e.RowIndex == 4))
                etat = false;
        }

        private void PBC_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            Calculer_BC();
        }

        /// <summary>
        /// Uses index and Batterie_index from the last selection. It removes the entry, the curve
        /// and the three labels drawn for that name, then shows the next remaining entry if the
        /// combo still has items.
        /// </summary>
        private void toolStripButtonEffacer_Click(object sender, EventArgs e)
        {

            if (index == -1)
            {
                MessageBox.Show("Il faut préalablement sélectionner une batterie");
            }
            else
            {
                // The entry leaves the list and the combo as soon as the chart objects are looked
                // up. If the curve or label is not found, the coil stays on the chart but is gone
                // from the list, and no stale index is left behind.
                Batteries.RemoveAt(index);

                int indexCourbe = myPane.CurveList.IndexOfTag(Batterie_index.name);
                int indexTexte = this.myPane.GraphObjList.IndexOfTag(Batterie_index.name);
                // Removes the combo item equal to the current text. If the text was edited after
                // selecting, no item is removed.
                ComboBC.Items.Remove(ComboBC.Text);
                index = -1;

                if (indexCourbe < 0)
                {
                    MessageBox.Show("le point demander n'existe pas");
                }
                else
                {
                    myPane.CurveList.RemoveAt(indexCourbe);

                    if (indexTexte < 0)
                    {
                        MessageBox.Show("le texte du point demander n'existe pas");
                    }
                    else
                    {
                        // The same highest-first order as in the validate handler keeps the two
                        // point-label indices valid.
                        myPane.GraphObjList.RemoveAt(indexTexte);
                        myPane.GraphObjList.RemoveAt(indexTexte - 1);
                        myPane.GraphObjList.RemoveAt(indexTexte - 2);

                        Psychro.grf.zg1.AxisChange();
                        Psychro.grf.Refresh();

                        // The text is cleared before mise_a_jour_table runs, so that call finds
                        // only an entry whose name matches the text the combo holds afterwards.
                        ComboBC.Text = "";

                        if (ComboBC.Items.Count > 0)
                        {
                            ComboBC.Focus();
                            mise_a_jour_table();
                        }

                    }
                }

            }


        }

        /// <summary>
        /// Shows the result in the grid without storing it. Enabling Dessiner here is what lets the
        /// validate handler run.
        /// </summary>
        private void toolStripButtonCalculer_Click(object sender, EventArgs e)
        {
            Calculer_BC();
            toolStripButtonValidate.Enabled = true;

        }

        /// <summary>
        /// Selecting a name loads the matching stored entry into the grid and sets index for
        /// Effacer.
        /// </summary>
        private void ComboBC_SelectedIndexChanged(object sender, EventArgs e)
        {
            mise_a_jour_table();
        }

        /// <summary>
        /// Typing in the combo repeats the same lookup, which only loads an entry when the text
        /// equals a stored name exactly.
        /// </summary>
        private void ComboBC_KeyPress(object sender, KeyPressEventArgs e)
        {
            mise_a_jour_table();
        }


        /// <summary>
        /// Fills column i with the raw double values of pt, unformatted, in the same row layout
        /// afficher uses, including the form's altitude and pabs.
        /// </summary>
        private void Remplissage_point( PointHR pt, int i)
        {
            PBC.Rows[0].Cells[i].Value = pt.name;
            PBC.Rows[1].Cells[i].Value = altitude;
            PBC.Rows[2].Cells[i].Value = pabs;
            PBC.Rows[3].Cells[i].Value = pt.t;
            PBC.Rows[4].Cells[i].Value = pt.hr;
            PBC.Rows[5].Cells[i].Value = pt.x * 1000d;
            PBC.Rows[6].Cells[i].Value = pt.h;
            PBC.Rows[7].Cells[i].Value = pt.vs;
            PBC.Rows[8].Cells[i].Value = pt.tr;
            PBC.Rows[9].Cells[i].Value = pt.th;
            PBC.Rows[11].Cells[i].Value = pt.pw/1000d;
            PBC.Rows[10].Cells[i].Value = pt.pws / 1000d;
        }


        /// <summary>
        /// Acts only on the row-0 name cell of the inlet or outlet column. It opens the shared
        /// Pt_Proj dialog modally with this form's altitude.
        /// </summary>
        private void PBC_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            if ((PBC.CurrentCellAddress.X == 1 && PBC.CurrentCellAddress.Y == 0) || (PBC.CurrentCellAddress.X == 2 && PBC.CurrentCellAddress.Y == 0))
            {
                Psychro.Pt_Proj.SetAltitude(altitude);

                Psychro.Pt_Proj.ShowDialog();

                // A point picked in the inlet column becomes the inlet. etat then makes
                // Calculer_BC keep it.
                if (Psychro.Pt_Proj.choisi)
                {
                    // A point picked for the outlet column only fills the grid. Calculer_BC then
                    // uses its temperature from row 3 and recomputes the outlet's other values.
                    Remplissage_point(Psychro.Pt_Proj.P, PBC.CurrentCellAddress.X);
                    if (PBC.CurrentCellAddress.X == 1)
                    {
                        Entree = Psychro.Pt_Proj.P;
                        etat = true;
                    }
                }
            }
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the container's components only on an explicit Dispose, then lets the base
			// Form release its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
