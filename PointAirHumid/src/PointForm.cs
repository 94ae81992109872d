/*
 * Shows one moist-air state in a fixed twelve-row grid and plots it on a shared psychrometric
 * chart. Calculer reads temperature plus one second input, chosen by the variable combo, derives
 * the pressure from the altitude, and builds a PointHR; afficher then writes every property back
 * into the grid. Validating a name adds the point to Points and draws a symbol and a label on the
 * pane reached through Psychro.grf. Both chart objects are tagged with the point's name, so later
 * removal finds them by that name. index and Point_index hold the current selection, set by
 * looking the combo text up in Points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using air_humide;
using PointAirHumid;
namespace PointAirHumid
{
    public class PointForm:System.Windows.Forms.Form
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridView GridViewPoint;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton toolStripButtonValider;
        private System.Windows.Forms.ToolStripButton toolStripButtonEffacer;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCalculer;
        public  System.Windows.Forms.ToolStripComboBox ComboBoxP_Nom;
        private System.Windows.Forms.ToolStripComboBox SelectVariablesComboBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Property;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Units;
        /// <summary>
        /// Stored states in the order they were validated; a replaced state is appended again, so
        /// it moves to the end.
        /// </summary>
        public ArrayList Points=new ArrayList();																// list of points
        /// <summary>
        /// Last computed or selected state; Calculer replaces it and the validate handler adds it
        /// to Points.
        /// </summary>
        public PointHR Point=new PointHR();
        /// <summary>
        /// Stored point whose name matches the combo text, found by Selection or mise_a_jour_table;
        /// deletion uses its name to find the chart objects.
        /// </summary>
        private PointHR Point_index=new PointHR();
        private int index=-1;																			// index of the selected point in the list
        /// <summary>
        /// Site altitude in metres, shown in row 1; Calculer reads it back from that cell, not from
        /// this field.
        /// </summary>
        private double altitude;
        /// <summary>
        /// Assigned by Dessiner_Points from the shared chart; the handlers look up curves and
        /// labels here by name.
        /// </summary>
        public GraphPane myPane;
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        ///
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCalculer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonValider = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEffacer = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.ComboBoxP_Nom = new System.Windows.Forms.ToolStripComboBox();
            this.SelectVariablesComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.GridViewPoint = new System.Windows.Forms.DataGridView();
            this.Property = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(25, 25);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCalculer,
            this.toolStripButtonValider,
            this.toolStripButtonEffacer,
            this.toolStripLabel1,
            this.ComboBoxP_Nom,
            this.SelectVariablesComboBox});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(284, 32);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonCalculer
            // 
            this.toolStripButtonCalculer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCalculer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCalculer.Image")));
            this.toolStripButtonCalculer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCalculer.Name = "toolStripButtonCalculer";
            this.toolStripButtonCalculer.Size = new System.Drawing.Size(29, 29);
            this.toolStripButtonCalculer.Text = "Calculer";
            this.toolStripButtonCalculer.Click += new System.EventHandler(this.toolStripButtonCalculer_Click);
            // 
            // toolStripButtonValider
            // 
            this.toolStripButtonValider.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonValider.Enabled = false;
            this.toolStripButtonValider.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonValider.Image")));
            this.toolStripButtonValider.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonValider.Name = "toolStripButtonValider";
            this.toolStripButtonValider.Size = new System.Drawing.Size(29, 29);
            this.toolStripButtonValider.Text = "toolStripButton1";
            this.toolStripButtonValider.Click += new System.EventHandler(this.toolStripButtonValider_Click);
            // 
            // toolStripButtonEffacer
            // 
            this.toolStripButtonEffacer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEffacer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEffacer.Image")));
            this.toolStripButtonEffacer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEffacer.Name = "toolStripButtonEffacer";
            this.toolStripButtonEffacer.Size = new System.Drawing.Size(29, 29);
            this.toolStripButtonEffacer.Text = "Effacer";
            this.toolStripButtonEffacer.Click += new System.EventHandler(this.toolStripButtonEffacer_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 29);
            this.toolStripLabel1.Text = "Nom:";
            // 
            // ComboBoxP_Nom
            // 
            this.ComboBoxP_Nom.BackColor = System.Drawing.Color.LightGreen;
            this.ComboBoxP_Nom.Name = "ComboBoxP_Nom";
            this.ComboBoxP_Nom.Size = new System.Drawing.Size(75, 32);
            this.ComboBoxP_Nom.SelectedIndexChanged += new System.EventHandler(this.ComboBoxP_Nom_SelectedIndexChanged);
            // 
            // SelectVariablesComboBox
            // 
            this.SelectVariablesComboBox.BackColor = System.Drawing.Color.LightGreen;
            this.SelectVariablesComboBox.Items.AddRange(new object[] {
            "ts/hr",
            "ts/r",
            "ts/h"});
            this.SelectVariablesComboBox.Name = "SelectVariablesComboBox";
            this.SelectVariablesComboBox.Size = new System.Drawing.Size(75, 23);
            this.SelectVariablesComboBox.Text = "ts/hr";
            this.SelectVariablesComboBox.SelectedIndexChanged += new System.EventHandler(this.SelectVariablesComboBox_SelectedIndexChanged);
            // 
            // GridViewPoint
            // 
            this.GridViewPoint.AllowUserToAddRows = false;
            this.GridViewPoint.AllowUserToDeleteRows = false;
            this.GridViewPoint.AllowUserToResizeRows = false;
            this.GridViewPoint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridViewPoint.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Property,
            this.Value,
            this.Units});
            this.GridViewPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewPoint.Location = new System.Drawing.Point(0, 32);
            this.GridViewPoint.Name = "GridViewPoint";
            this.GridViewPoint.RowHeadersWidth = 4;
            this.GridViewPoint.Size = new System.Drawing.Size(284, 312);
            this.GridViewPoint.TabIndex = 1;
            // 
            // Property
            // 
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Property.DefaultCellStyle = dataGridViewCellStyle1;
            this.Property.HeaderText = "Propriété";
            this.Property.Name = "Property";
            this.Property.ReadOnly = true;
            this.Property.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Property.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            dataGridViewCellStyle2.Format = "N4";
            this.Value.DefaultCellStyle = dataGridViewCellStyle2;
            this.Value.HeaderText = "Valeur";
            this.Value.Name = "Value";
            this.Value.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Units
            // 
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Units.DefaultCellStyle = dataGridViewCellStyle3;
            this.Units.HeaderText = "Unités";
            this.Units.Name = "Units";
            this.Units.ReadOnly = true;
            this.Units.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Units.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Units.Width = 75;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // PointForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 344);
            this.Controls.Add(this.GridViewPoint);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointForm";
            this.Text = "1 Point";
            this.Load += new System.EventHandler(this.PointForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// The rows are added here because Load, afficher and Calculer address rows 0 to 11 by
        /// position, so these twelve calls must match those indices.
        /// </summary>
        public PointForm()
        {
            InitializeComponent();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
            GridViewPoint.Rows.Add();
        }
		/// <summary>
		/// The value only reaches the grid when Load or afficher runs, so a call after either keeps
		/// the old display until the next one.
		/// </summary>
		public void SetAltitude ( double alt)
		{
			altitude = alt;		
		}
        /// <summary>
        /// Reads five length-prefixed strings in turn into the value cells of rows 0 to 4, so the
        /// file must hold them in that order.
        /// </summary>
        private void toolStripButton1_Click( object sender, System.EventArgs e )
        {
            openFileDialog1.Filter="Fichier binaire(*.psi)|*.psi";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            FileStream fs=new FileStream(openFileDialog1.FileName,FileMode.Open);
            System.IO.BinaryReader rf=new System.IO.BinaryReader(fs);
            GridViewPoint.Rows[0].Cells[1].Value=rf.ReadString();
            GridViewPoint.Rows[1].Cells[1].Value=rf.ReadString();
            GridViewPoint.Rows[2].Cells[1].Value=rf.ReadString();
            GridViewPoint.Rows[3].Cells[1].Value=rf.ReadString();
            GridViewPoint.Rows[4].Cells[1].Value=rf.ReadString();
            fs.Close();
        }

        /// <summary>
        /// Gives pressure in Pa as 101325·(1 − 2.2577e-5·altitude)^5.2559, with the power taken
        /// through Exp and Log; at 0 m this is 101325, and at 1000 m it is 0.977423^5.2559 ≈
        /// 0.8869, about 89 865 Pa. At altitudes where the base is zero or negative, Log gives −∞
        /// or NaN, so the result is 0 or NaN.
        /// </summary>
        public double pression(double altitude)
        {
            return 101325*System.Math.Exp(System.Math.Log(1-2.2577E-5 * altitude) * 5.2559);
        }

        private void PointForm_Load( object sender, System.EventArgs e )
        {
            // Registers this form in a static field of Psychro, so other code can reach the open
            // point form.
            Psychro.pt=this;

			// The combo is filled from points already in the list, one entry per name.
			foreach(PointHR Point in Points)
			{
				int index =ComboBoxP_Nom.Items.IndexOf(Point.name);
				if(index==-1)
					ComboBoxP_Nom.Items.Add(Point.name);
			}

			// Sets the property labels for each fixed row: 0 name, 1 altitude, 2 pressure, 3
			// temperature, 4 relative humidity, 5 moisture content, 6 enthalpy, 7 specific volume,
			// 8 dew point, 9 wet-bulb temperature, 10 saturation pressure, 11 vapour pressure.
			GridViewPoint.Rows[0].Cells[0].Value = "Point";
			GridViewPoint.Rows[0].Cells[0].ReadOnly=false;
			GridViewPoint.Rows[1].Cells[0].Value = "Altitude";
			GridViewPoint.Rows[1].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[2].Cells[0].Value = "Pression";
			GridViewPoint.Rows[2].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[3].Cells[0].Value = "Température";
			GridViewPoint.Rows[3].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[4].Cells[0].Value = "Humidité rel.";
			GridViewPoint.Rows[4].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[5].Cells[0].Value = "Humidité abs.";
			GridViewPoint.Rows[5].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[6].Cells[0].Value = "Enthalpie";
			GridViewPoint.Rows[6].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[7].Cells[0].Value = "Volume spécifique";
			GridViewPoint.Rows[7].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[8].Cells[0].Value = "T rosée";
			GridViewPoint.Rows[8].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[9].Cells[0].Value = "T humide";
			GridViewPoint.Rows[9].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[10].Cells[0].Value = "Pression Sat";
			GridViewPoint.Rows[10].Cells[0].ReadOnly=true;
			GridViewPoint.Rows[11].Cells[0].Value = "Pression Vap";
			GridViewPoint.Rows[11].Cells[0].ReadOnly=true;

			GridViewPoint.Rows[0].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[1].Cells[2].Value = "[m]";
			GridViewPoint.Rows[1].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[2].Cells[2].Value = "[Pa]";
			GridViewPoint.Rows[2].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[3].Cells[2].Value = "[°C]";
			GridViewPoint.Rows[3].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[4].Cells[2].Value = "[%]";
			GridViewPoint.Rows[4].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[5].Cells[2].Value = "[g/kg]";
			GridViewPoint.Rows[5].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[6].Cells[2].Value = "[kJ/kg]";
			GridViewPoint.Rows[6].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[7].Cells[2].Value = "[m3/kg]";
			GridViewPoint.Rows[7].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[8].Cells[2].Value = "[°C]";
			GridViewPoint.Rows[8].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[9].Cells[2].Value = "[°C]";
			GridViewPoint.Rows[9].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[10].Cells[2].Value = "[KPa]";
			GridViewPoint.Rows[10].Cells[2].ReadOnly=true;
			GridViewPoint.Rows[11].Cells[2].Value = "[kPa]";
			GridViewPoint.Rows[11].Cells[2].ReadOnly=true;

			// Only temperature and relative humidity are editable and green at start, which
			// matches the "ts/hr" text the variable combo shows.
			GridViewPoint.Rows[0].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[1].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[1].Cells[1].Value=altitude.ToString("f0");
			GridViewPoint.Rows[2].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[3].Cells[1].ReadOnly=false;
			GridViewPoint.Rows[3].Cells[1].Style.BackColor=Color.LightGreen;
			GridViewPoint.Rows[4].Cells[1].ReadOnly=false;
			GridViewPoint.Rows[4].Cells[1].Style.BackColor=Color.LightGreen;
			GridViewPoint.Rows[5].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[6].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[7].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[8].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[9].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[10].Cells[1].ReadOnly=true;
			GridViewPoint.Rows[11].Cells[1].ReadOnly=true;
        }
        private void Calculer()
        {	
			double p;
            double t, hr;
            switch (SelectVariablesComboBox.SelectedIndex)
            {
                case 0:
					// Altitude is read back from row 1, filled on Load and by afficher from the
					// field set by SetAltitude.
					p= pression(Convert.ToDouble(GridViewPoint.Rows[1].Cells[1].Value));
                    t = Convert.ToDouble(GridViewPoint.Rows[3].Cells[1].Value);
                    hr = Convert.ToDouble(GridViewPoint.Rows[4].Cells[1].Value);
                    break;
                case 1:
					AirHumide airhum=new AirHumide();
					p= pression(Convert.ToDouble(GridViewPoint.Rows[1].Cells[1].Value));
					t=Convert.ToDouble(GridViewPoint.Rows[3].Cells[1].Value);
					// Row 5 is shown in g/kg, so dividing by 1000 gives kg/kg; an entry of 8
					// becomes 0.008.
					hr=airhum.hr_fct_t_x(t,Convert.ToDouble(GridViewPoint.Rows[5].Cells[1].Value)/1000,p);
                    break;
                case 2:
					AirHumide airhum1=new AirHumide();
					p= pression(Convert.ToDouble(GridViewPoint.Rows[1].Cells[1].Value));
			    	t=Convert.ToDouble(GridViewPoint.Rows[3].Cells[1].Value);
					// The moisture content is first derived from the entered enthalpy and
					// temperature, then turned into relative humidity so that every case ends with
					// t, hr and p.
					double x=airhum1.w_fct_h_t(Convert.ToDouble(GridViewPoint.Rows[6].Cells[1].Value),t);
					hr=airhum1.hr_fct_t_x(t,x,p);
                    break;
                // Covers any index outside 0 to 2, such as −1 when no item is selected, and reads
                // the inputs as in the "ts/hr" case.
                default:
					p= pression(Convert.ToDouble(GridViewPoint.Rows[1].Cells[1].Value));
                    t = Convert.ToDouble(GridViewPoint.Rows[3].Cells[1].Value);
                    hr = Convert.ToDouble(GridViewPoint.Rows[4].Cells[1].Value);
                    break;
            }
        // The name taken from row 0 is overwritten straight away by the combo text, so the stored
        // name always comes from the combo.
        PointHR Point=new PointHR(Convert.ToString(GridViewPoint.Rows[0].Cells[1].Value),t,hr,p);
		Point.Set_Name(ComboBoxP_Nom.Text);
        this.Point=Point;
        afficher(this.Point);
        // Enabling validation only after a calculation means a point is added only after a state
        // has been computed.
        toolStripButtonValider.Enabled=true;
        }

    /// <summary>
    /// Rewrites every value cell from the point, converting x from kg/kg to g/kg and the two
    /// pressures from Pa to kPa; for example, x = 0.0123 is shown as 12.3000. The altitude comes
    /// from the form field, not from the point.
    /// </summary>
    private void afficher(PointHR pf)
	{
		GridViewPoint.Rows[0].Cells[1].Value=pf.name;
		GridViewPoint.Rows[1].Cells[1].Value=altitude.ToString("f0");
		GridViewPoint.Rows[2].Cells[1].Value=pf.p.ToString("f2");
		GridViewPoint.Rows[3].Cells[1].Value=pf.t.ToString("f1");
		GridViewPoint.Rows[4].Cells[1].Value=pf.hr.ToString("f1");
		GridViewPoint.Rows[5].Cells[1].Value=(pf.x*1000.0).ToString("f4");
		GridViewPoint.Rows[6].Cells[1].Value=pf.h.ToString("f2");
		GridViewPoint.Rows[7].Cells[1].Value=pf.vs.ToString("f2");
		GridViewPoint.Rows[11].Cells[1].Value=(pf.pw/1000.0).ToString("f4");
		GridViewPoint.Rows[10].Cells[1].Value=(pf.pws/1000.0).ToString("f4");
		GridViewPoint.Rows[8].Cells[1].Value=pf.tr.ToString("f1");
        GridViewPoint.Rows[9].Cells[1].Value=pf.th.ToString("f1");
	}

        /// <summary>
        /// Handles three cases by combo text: an unknown name adds a new point; a known name with
        /// no curve on the pane redraws the stored point; a known name with a curve replaces the
        /// stored point with one recalculated from the grid.
        /// </summary>
        private void toolStripButtonValider_Click( object sender, System.EventArgs e )
        {
            if (ComboBoxP_Nom.Text=="")	
				MessageBox.Show("Spécifier le nom du point");		// If the state hasn't name
			else
			{
				// The local index is the combo position; the list position is the field this.index.
				int index =ComboBoxP_Nom.Items.IndexOf(ComboBoxP_Nom.Text);		// check if the state name exists already
				// This position is only checked against −1 and is not used as a position in
				// Points.
				if(index!=-1)							// state name exists
				{
					// A name that is listed but has no curve is drawn again from the point of
					// that name.
					int Index_curve=myPane.CurveList.IndexOfTag(ComboBoxP_Nom.Text);
					if (Index_curve<0)
					{
						Selection();
						// Point_index was set by Selection, so the stored state is drawn unchanged
						// and nothing is recalculated.
						Dessiner_Points(Point_index);
					}
					else
					{
						// Selection sets this.index and Point_index from the combo text. Removal then
						// uses that list index, not the combo index found above.
						Selection();
						// With Points [A, B, C], replacing A removes position 0 here and appends
						// the new A later, giving [B, C, A'].
						Points.RemoveAt(this.index);	
						int index1=myPane.CurveList.IndexOfTag(Point_index.name);	// point
						int index2=myPane.GraphObjList.IndexOfTag(Point_index.name);	// text
				
						if(index1 < 0)
						{
							MessageBox.Show("le point demander n'existe pas");
						}
						else
						{
							myPane.CurveList.RemoveAt(index1);
							if(index2 < 0)
							{
								MessageBox.Show("le texte du point demander n'existe pas");
							}
							else
							{
								myPane.GraphObjList.RemoveAt(index2);
								Psychro.grf.zg1.AxisChange();
								Psychro.grf.Refresh();
								this.index=-1;
								// Calculer reads the current grid inputs, so the replacement
								// carries the values now in the grid, not the values stored for
								// that name.
								Calculer();
								Points.Add(this.Point);
								// Point here is the field Calculer just replaced, not the point
								// removed above.
								Dessiner_Points(Point);
								toolStripButtonValider.Enabled=false;
							}
						}
					}
				}
				else	
				{
					ComboBoxP_Nom.Items.Add(ComboBoxP_Nom.Text);
					Calculer();
					Points.Add(this.Point);
					Dessiner_Points(Point);
					toolStripButtonValider.Enabled=false;
				}
			}
        }
        /// <summary>
        /// Plots temperature on x against moisture content in g/kg on y, with the label 0.4 g/kg
        /// above the symbol. Because both objects share the point's name as their tag, IndexOfTag
        /// finds the first object with that name.
        /// </summary>
        public void Dessiner_Points(PointHR i)
        {
		// draw the point on the diagramm
			myPane = Psychro.grf.zg1.GraphPane;
			// Fetches the pane from the shared chart on every call, so myPane always refers to the
			// pane most recently drawn on.
			myPane.Tag="PointPane"; 

			PointPairList pp = new PointPairList();
			pp.Add(i.t,i.x*1000);		// add a point
			LineItem pc = myPane.AddCurve(" ",pp, Color.Green, SymbolType.Circle);
			pc.Tag =i.name;			// string tag for a curve
			pc.Symbol.Fill = new Fill(Color.Red);
			pc.Symbol.Size = 4;
			ZedGraph.TextObj text = new ZedGraph.TextObj(i.name, i.t, i.x*1000+0.4,CoordType.AxisXYScale,AlignH.Center,AlignV.Center);
			text.Tag=i.name;				// string tag for a text
			text.ZOrder=ZOrder.B_BehindLegend;
			text.FontSpec.Border.IsVisible = false;
			text.FontSpec.Fill.IsVisible = false;
			text.FontSpec.Angle = 0;
			text.FontSpec.Size = 6;
			myPane.GraphObjList.Add(text);
		// update the state diagramm
			Psychro.grf.zg1.AxisChange();
			Psychro.grf.Refresh();
        }
        private void toolStripButtonEffacer_Click( object sender, System.EventArgs e )
        {
			// index is −1 until a combo choice, or the validate path, matches a name in Points;
			// deletion runs only after that.
			if(index==-1)
			{
				MessageBox.Show("Il faut préalablement sélectionner un point");
			}
			
			else
			{
				// The entry leaves the list and the combo as soon as the chart objects are looked
				// up, so a missing curve or label leaves no stale index behind.
				Points.RemoveAt(index);
				int index1=myPane.CurveList.IndexOfTag(Point_index.name);	// point
				int index2=myPane.GraphObjList.IndexOfTag(Point_index.name);	// text
				// The combo entry is removed by its text, so the entry removed is the one whose
				// name matches that text.
				ComboBoxP_Nom.Items.Remove(ComboBoxP_Nom.Text);
				index=-1;
				
				if(index1 < 0)
				{
					MessageBox.Show("le point demander n'existe pas");
				}
				else
				{
					myPane.CurveList.RemoveAt(index1);
					if(index2 < 0)
					{
						MessageBox.Show("le texte du point demander n'existe pas");
					}
					else
					{
						myPane.GraphObjList.RemoveAt(index2);
						Psychro.grf.zg1.AxisChange();
						Psychro.grf.Refresh();
						// Clearing the text leaves no name chosen; the update that follows then
						// looks up points under the empty name.
						ComboBoxP_Nom.Text="";
						if (ComboBoxP_Nom.Items.Count>0)
						{
							ComboBoxP_Nom.Focus();
							mise_a_jour_table();
						}
					}
				}
			}
        }
		/// <summary>
		/// Same lookup as Selection but also shows the match. The loop does not stop at the first
		/// hit, so if several points share a name, the last one sets the selection.
		/// </summary>
		private void mise_a_jour_table()
		{		// mis a jour du tableau
			if (ComboBoxP_Nom.Items.Count>0)
			{
				String nom=ComboBoxP_Nom.Text;
				foreach(PointHR i in Points)
				{
					if(i.name==nom)
					{
						Point_index=i;
						this.Point=i;
						index=Points.IndexOf(i);
						afficher(Point_index);
					}
				}
			}
		}
		/// <summary>
		/// Sets Point_index, Point and index from the combo text without touching the grid; if no
		/// name matches, all three keep their earlier values.
		/// </summary>
		private void Selection()
		{
			if (ComboBoxP_Nom.Items.Count>0)
			{
				String nom=ComboBoxP_Nom.Text;
				foreach(PointHR i in Points)
				{
					if(i.name==nom)
					{
						Point_index=i;
						this.Point=i;
						index=Points.IndexOf(i);
					}
				}
			}
		}

        /// <summary>
        /// Picking a stored name loads its values into the grid and makes it the selection that
        /// deletion and validation use.
        /// </summary>
        private void ComboBoxP_Nom_SelectedIndexChanged( object sender, System.EventArgs e )
        {
			mise_a_jour_table();
        }
        /// <summary>
        /// Only FormatException from non-numeric entries is caught here; any other exception from
        /// the calculation propagates.
        /// </summary>
        private void toolStripButtonCalculer_Click( object sender, System.EventArgs e )
        {
            try
            {
                Calculer();
            }
            catch (FormatException)
            {
                MessageBox.Show("Les valeurs saisies doivent être numériques");
            }
        }

       
        /// <summary>
        /// Locks every cell, property names included, and paints it white, then unlocks temperature
        /// plus the second input of the mode: relative humidity for 0, moisture content for 1,
        /// enthalpy for 2. These match the cells Calculer reads for each index.
        /// </summary>
        private void SelectVariablesComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            switch (SelectVariablesComboBox.SelectedIndex)
            {
                case 0:
                    for (int i = 0; i < this.GridViewPoint.RowCount; i++)
                        for (int j = 0; j < this.GridViewPoint.ColumnCount; j++)
                        {
                            GridViewPoint.Rows[i].Cells[j].ReadOnly = true;
                            GridViewPoint.Rows[i].Cells[j].Style.BackColor = Color.White;
                        }
                    GridViewPoint.Rows[3].Cells[1].ReadOnly = false;
					GridViewPoint.Rows[3].Cells[1].Style.BackColor=Color.LightGreen;
                    GridViewPoint.Rows[4].Cells[1].ReadOnly = false;
					GridViewPoint.Rows[4].Cells[1].Style.BackColor=Color.LightGreen;
                    break;
                case 1:
                    for (int i = 0; i < this.GridViewPoint.RowCount; i++)
                        for (int j = 0; j < this.GridViewPoint.ColumnCount; j++)
                        {
                            GridViewPoint.Rows[i].Cells[j].ReadOnly = true;
                            GridViewPoint.Rows[i].Cells[j].Style.BackColor = Color.White;
                        }
                    GridViewPoint.Rows[3].Cells[1].ReadOnly = false;
					GridViewPoint.Rows[3].Cells[1].Style.BackColor=Color.LightGreen;
                    GridViewPoint.Rows[5].Cells[1].ReadOnly = false;
					GridViewPoint.Rows[5].Cells[1].Style.BackColor=Color.LightGreen;
                    break;
                case 2:
                    for (int i = 0; i < GridViewPoint.RowCount; i++)
                        for (int j = 0; j < GridViewPoint.ColumnCount; j++)
                        {	
							GridViewPoint.Rows[i].Cells[j].ReadOnly = true;
                            GridViewPoint.Rows[i].Cells[j].Style.BackColor = Color.White;
                        }
                    GridViewPoint.Rows[3].Cells[1].ReadOnly = false;
					GridViewPoint.Rows[3].Cells[1].Style.BackColor=Color.LightGreen;
                    GridViewPoint.Rows[6].Cells[1].ReadOnly = false;
					GridViewPoint.Rows[6].Cells[1].Style.BackColor=Color.LightGreen;
                    break;
            }
        }


    }
}
