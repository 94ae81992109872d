/*
 * Shows a steam humidifier as a grid of inlet and outlet air states plus flows, and draws it as a
 * line on the shared psychrometric chart. The user types or picks the inlet point, then types the
 * outlet relative humidity and the air flow. Calculer builds a Humidificateur from these cells,
 * fills the grid and enables the draw button. Drawing stores the humidifier in Hums and adds one
 * curve tagged with the combo name, plus three text labels, the last of them also tagged. Choosing
 * a name in the combo reloads its values from Hums, and Effacer removes it by tag from the list,
 * the combo and the chart.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using air_humide ;

namespace PointAirHumid
{

	/// <summary>
	/// Description résumée de HForm.
	/// </summary>
	public class HForm : Form
	{
		/// <summary>
		/// Altitude in metres, set through SetAltitude; pabs is derived from it only in HForm_Load,
		/// so it must be set before the form loads.
		/// </summary>
		double altitude;
		/// <summary>
		/// Absolute pressure in Pa from pression(altitude); Calculer_Hum uses it when it builds the
		/// inlet point from the grid.
		/// </summary>
		public double  pabs ;
		/// <summary>
		/// Latest result of Calculer_Hum; each calculation assigns a new object, so entries already
		/// added to Hums keep their values.
		/// </summary>
		public Humidificateur HUM = new Humidificateur();
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridView PHU;
        public ToolStripComboBox ComboHum;
		/// <summary>
		/// True while Entree holds a point chosen in the point dialog; Calculer_Hum then skips
		/// parsing the inlet cells.
		/// </summary>
		bool etat = false;
		/// <summary>
		/// Chart pane, assigned in Dessiner_Hum; the validate and erase handlers look up and remove
		/// curves and labels in it by tag.
		/// </summary>
		public GraphPane myPane;
		PointHR Entree = new PointHR();
		/// <summary>
		/// Stored humidifiers, matched to the combo by name; HForm_Load adds each distinct name to
		/// the combo once.
		/// </summary>
		public System.Collections.ArrayList Hums = new System.Collections.ArrayList();
        private System.Windows.Forms.ToolStripButton toolStripButtonValidate;
        private System.Windows.Forms.ToolStripButton toolStripButtonCalculer;
        private System.Windows.Forms.ToolStripButton toolStripButtonEffacer;
        private System.Windows.Forms.DataGridViewTextBoxColumn Propertie;
        private System.Windows.Forms.DataGridViewTextBoxColumn PE;
        private System.Windows.Forms.DataGridViewTextBoxColumn PS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Entry found for the combo text by Selection or mise_a_jour_table, paired with its
		/// position in index.
		/// </summary>
		Humidificateur  Hum_index = new Humidificateur() ;

		/// <summary>
		/// Position of Hum_index in Hums, or -1 when nothing is selected; the erase handler refuses
		/// to run at -1.
		/// </summary>
		int index = -1;
		public HForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
            
            // Seventeen rows, one per property, numbered 0 to 16 as HForm_Load and afficher
            // address them; they must exist before Load runs, since the grid does not let the user
            // add rows.
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
            PHU.Rows.Add();
        }

		/// <summary>
		///Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonCalculer = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonValidate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonEffacer = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.ComboHum = new System.Windows.Forms.ToolStripComboBox();
			this.PHU = new System.Windows.Forms.DataGridView();
			this.Propertie = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PS = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PHU)).BeginInit();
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
				this.ComboHum});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(292, 37);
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
			// ComboHum
			// 
			this.ComboHum.BackColor = System.Drawing.Color.LightGreen;
			this.ComboHum.Name = "ComboHum";
			this.ComboHum.Size = new System.Drawing.Size(121, 37);
			this.ComboHum.SelectedIndexChanged += new System.EventHandler(this.ComboHum_SelectedIndexChanged);
			this.ComboHum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboHum_KeyPress);
			// 
			// PHU
			// 
			this.PHU.AllowUserToAddRows = false;
			this.PHU.AllowUserToDeleteRows = false;
			this.PHU.AllowUserToResizeColumns = false;
			this.PHU.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.PHU.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.PHU.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.PHU.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
			this.PHU.DefaultCellStyle = dataGridViewCellStyle2;
			this.PHU.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PHU.Location = new System.Drawing.Point(0, 37);
			this.PHU.Name = "PHU";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.PHU.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.PHU.RowHeadersWidth = 4;
			this.PHU.Size = new System.Drawing.Size(292, 417);
			this.PHU.TabIndex = 1;
			this.PHU.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PHU_MouseDoubleClick);
			this.PHU.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.PHU_CellBeginEdit);
			// 
			// Propertie
			// 
			this.Propertie.HeaderText = "Propriété";
			this.Propertie.Name = "Propertie";
			this.Propertie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// PE
			// 
			this.PE.HeaderText = "EntréeBC";
			this.PE.Name = "PE";
			this.PE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.PE.Width = 70;
			// 
			// PS
			// 
			this.PS.HeaderText = "SortieBC";
			this.PS.Name = "PS";
			this.PS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.PS.Width = 70;
			// 
			// Unit
			// 
			this.Unit.HeaderText = "Unité";
			this.Unit.Name = "Unit";
			this.Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Unit.Width = 45;
			// 
			// HForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 454);
			this.Controls.Add(this.PHU);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HForm";
			this.Text = "Humidificateur Vapeur";
			this.Load += new System.EventHandler(this.HForm_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PHU)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		#endregion

		public void SetAltitude (double alt)
		{
			altitude = alt;
			}

		/// <summary>
		/// Pressure as 101325 times (1 − 2.2577e-5 · altitude) raised to 5.2559, the power written
		/// as Exp(Log(base) · 5.2559). At 0 m this gives 101325 Pa; at 1000 m the base is 0.977423,
		/// the factor about 0.8869, so about 89866 Pa.
		/// </summary>
		private double pression (double altitude)
		{
			// Near 44293 m the base reaches zero, where Log gives a pressure of 0; above that
			// height it is negative, and the result is NaN.
			return (101325 * Math.Exp(Math.Log(1-2.2577e-5*altitude)*5.2559));
			}

		/// <summary>
		/// Computes pabs, fills the combo from Hums, then writes the row labels, units, read-only
		/// flags and green input colours that the rest of the form addresses by row index.
		/// </summary>
		private void HForm_Load(object sender, EventArgs e)
		{
			int indx;
			pabs = pression(altitude);

			foreach (Humidificateur C in Hums)
			{
				// The name check keeps a name that occurs more than once in Hums to one combo
				// item.
				indx = ComboHum.Items.IndexOf(C.name);
				if (indx == -1)
				{
					ComboHum.Items.Add(C.name);
					}
				}


			PHU.Rows[0].Cells[0].Value = "Point";
			PHU.Rows[0].Cells[0].ReadOnly = false;
            
			PHU.Rows[1].Cells[0].Value = "Altitude";
			PHU.Rows[1].Cells[0].ReadOnly = true;
			PHU.Rows[2].Cells[0].Value = "Pression";
			PHU.Rows[2].Cells[0].ReadOnly = true;
			PHU.Rows[3].Cells[0].Value = "Température";
			PHU.Rows[3].Cells[0].ReadOnly = true;
			PHU.Rows[4].Cells[0].Value = "Humidité rel.";
			PHU.Rows[4].Cells[0].ReadOnly = true;
			PHU.Rows[5].Cells[0].Value = "Humidité abs.";
			PHU.Rows[5].Cells[0].ReadOnly = true;
			PHU.Rows[6].Cells[0].Value = "Enthalpie";
			PHU.Rows[6].Cells[0].ReadOnly = true;
			PHU.Rows[7].Cells[0].Value = "Volume spécifique";
			PHU.Rows[7].Cells[0].ReadOnly = true;
			PHU.Rows[8].Cells[0].Value = "T rosée";
			PHU.Rows[8].Cells[0].ReadOnly = true;
			PHU.Rows[9].Cells[0].Value = "T humide";
			PHU.Rows[9].Cells[0].ReadOnly = true;
			PHU.Rows[10].Cells[0].Value = "Pression Sat";
			PHU.Rows[10].Cells[0].ReadOnly = true;
			PHU.Rows[11].Cells[0].Value = "Pression Vap";
			PHU.Rows[11].Cells[0].ReadOnly = true;
			// Row 12 heads the flow rows below; its grey colour comes from the row's default
			// style.
			PHU.Rows[12].Cells[0].Value = "Humidificateur Vapeur";
			PHU.Rows[12].Cells[0].ReadOnly = true;
			PHU.Rows[12].DefaultCellStyle.BackColor = System.Drawing.Color.LightSlateGray; 
			PHU.Rows[13].Cells[0].Value = "Débit d'air";
			PHU.Rows[13].Cells[0].ReadOnly = true;
			PHU.Rows[14].Cells[0].Value = "Débit massique";
			PHU.Rows[14].Cells[0].ReadOnly = true;
			PHU.Rows[15].Cells[0].Value = "Débit Vapeur";
			PHU.Rows[15].Cells[0].ReadOnly = true;
			PHU.Rows[16].Cells[0].Value = "Puissance(Latente)";
			PHU.Rows[16].Cells[0].ReadOnly = true;

			PHU.Rows[0].Cells[3].ReadOnly = true;
			PHU.Rows[1].Cells[3].Value = "[m]";
			PHU.Rows[1].Cells[3].ReadOnly = true;
			PHU.Rows[2].Cells[3].Value = "[Pa]";
			PHU.Rows[2].Cells[3].ReadOnly = true;
			PHU.Rows[3].Cells[3].Value = "[°C]";
			PHU.Rows[3].Cells[3].ReadOnly = true;
			PHU.Rows[4].Cells[3].Value = "[%]";
			PHU.Rows[4].Cells[3].ReadOnly = true;
			PHU.Rows[5].Cells[3].Value = "[g/kg]";
			PHU.Rows[5].Cells[3].ReadOnly = true;
			PHU.Rows[6].Cells[3].Value = "[kJ/kg]";
			PHU.Rows[6].Cells[3].ReadOnly = true;
			PHU.Rows[7].Cells[3].Value = "[m3/kg]";
			PHU.Rows[7].Cells[3].ReadOnly = true;
			PHU.Rows[8].Cells[3].Value = "[°C]";
			PHU.Rows[8].Cells[3].ReadOnly = true;
			PHU.Rows[9].Cells[3].Value = "[°C]";
			PHU.Rows[9].Cells[3].ReadOnly = true;
			PHU.Rows[10].Cells[3].Value = "[KPa]";
			PHU.Rows[10].Cells[3].ReadOnly = true;
			PHU.Rows[11].Cells[3].Value = "[kPa]";
			PHU.Rows[11].Cells[3].ReadOnly = true;

			PHU.Rows[0].Cells[1].ReadOnly = false; //entrée point symbolique
			PHU.Rows[0].Cells[1].Style.BackColor = Color.LightGreen;

			// Altitude and pressure are the same for inlet and outlet, so both columns show them.
			PHU.Rows[1].Cells[1].Value = altitude.ToString("f0"); //entrée altitude
			PHU.Rows[2].Cells[1].Value = pabs.ToString("f2"); //entrée Pression

			// Green marks the cells Calculer_Hum reads: inlet name, temperature and humidity,
			// outlet name and humidity, and the air flow.
			PHU.Rows[3].Cells[1].ReadOnly = false; //entrée T
			PHU.Rows[3].Cells[1].Style.BackColor = Color.LightGreen; //couleur
			PHU.Rows[4].Cells[1].ReadOnly = false;
			PHU.Rows[4].Cells[1].Style.BackColor = Color.LightGreen;

			PHU.Rows[0].Cells[2].ReadOnly = false; //entrée point symbolique
			PHU.Rows[0].Cells[2].Style.BackColor = Color.LightGreen;

			PHU.Rows[1].Cells[2].Value = altitude.ToString("f0"); //entrée altitude
			PHU.Rows[2].Cells[2].Value = pabs.ToString("f2"); //entrée Pression
			// The outlet side takes only a relative humidity; its temperature and other properties
			// come from the calculation.
			PHU.Rows[4].Cells[2].ReadOnly = false;
			PHU.Rows[4].Cells[2].Style.BackColor = Color.LightGreen;
			
			// Each flow row has a single value in column 1, so its unit is written into column 2
			// and not into the unit column.
			PHU.Rows[13].Cells[1].ReadOnly = false;
			PHU.Rows[13].Cells[1].Style.BackColor = Color.LightGreen;
            PHU.Rows[13].Cells[2].Value = "[m3/h]";
            PHU.Rows[14].Cells[2].Value = "[kg/s]";
            PHU.Rows[15].Cells[1].ReadOnly = true;
            PHU.Rows[15].Cells[2].Value = "[kg/h]";
            PHU.Rows[16].Cells[2].Value = "[kW]";
			}

		/// <summary>
		/// A known name with no curve has its stored entry redrawn. A known name already drawn
		/// loses its old entry, curve and labels, then is recalculated, stored and redrawn. A new
		/// name is added to the combo, then calculated, stored and drawn. Each path that draws
		/// disables the button until Calculer is pressed again.
		/// </summary>
		private void toolStripButtonValidate_Click(object sender, EventArgs e)
		{
			// This local index hides the field index, so the field is read here as this.index,
			// set by Selection.
			int IND, index = -1;

			if (ComboHum.Text == "") MessageBox.Show("Spécifier un nom pour l'humidificateur");
			else
			{
				IND = ComboHum.Items.IndexOf(ComboHum.Text);
				if (IND != -1)
				{
					// A curve tagged with the name means this humidifier is already on the chart.
					int in1 = myPane.CurveList.IndexOfTag(ComboHum.Text) ;
					if (in1 < 0)
					{
						Selection();
						// Hum_index is the stored entry, drawn as it is, with no recalculation.
						Dessiner_Hum(Hum_index);
						toolStripButtonValidate.Enabled = false;
						}
					else 
					{
						Selection();
						// The old entry leaves Hums before the new result is added, which keeps
						// one entry for this name.
						Hums.RemoveAt(this.index);
						index = myPane.CurveList.IndexOfTag(Hum_index.name);
						int index1 = myPane.GraphObjList.IndexOfTag(Hum_index.name);

						if (index < 0)
						{
							MessageBox.Show("le point demander n'existe pas");
							}
						else
						{
							this.myPane.CurveList.RemoveAt(index);	

							if (index1 < 0)
							{
								MessageBox.Show("le texte du point demander n'existe pas");
								}
							else
							{
								// The tagged label is the last of the three that Dessiner_Hum
								// adds, so the two before it are the point labels. Removing the
								// highest index first keeps the lower ones in place: with labels
								// at 5, 6 and 7, IndexOfTag gives 7 and the removals take 7, 6,
								// then 5.
								this.myPane.GraphObjList.RemoveAt(index1);
								this.myPane.GraphObjList.RemoveAt(index1 - 1);
								this.myPane.GraphObjList.RemoveAt(index1 - 2);
			
								Psychro.grf.zg1.AxisChange();
								Psychro.grf.Refresh();
								this.index = -1;

								// Recalculates from the current grid cells, so edits made after
								// choosing the name are applied.
								Calculer_Hum();
								Hums.Add(HUM);
								Dessiner_Hum(HUM);
								toolStripButtonValidate.Enabled = false;
								}
							}
						}
					}
				else
				{
					ComboHum.Items.Add(ComboHum.Text);
					Calculer_Hum();
					Hums.Add(HUM);
					Dessiner_Hum(HUM);
					toolStripButtonValidate.Enabled = false;
					}
				}
			}

		private void Calculer_Hum()
		{
			if (etat == false)
			{
				// When etat is true, Entree was set by the point dialog, and the inlet cells are
				// not parsed again, until the inlet temperature or humidity is typed.
				Entree = new PointHR(Convert.ToString(PHU.Rows[0].Cells[1].Value), Convert.ToDouble(PHU.Rows[3].Cells[1].Value), Convert.ToDouble(PHU.Rows[4].Cells[1].Value), pabs);
				}

				Humidificateur Temp;
				// Target relative humidity at the outlet, in % like the inlet value.
				double hr_value = Convert.ToDouble(PHU.Rows[4].Cells[2].Value);
				double debit_air = Convert.ToDouble(PHU.Rows[13].Cells[1].Value);

				// afficher reads the outlet point and the flows back from this object's PS,
				// DebitAir, Debit_vapeur and Puissance_totale.
				Temp = new Humidificateur(Entree, hr_value,debit_air );
				Temp.name = ComboHum.Text;
				// The point names are taken from row 0 of each column, including when Entree came
				// from the dialog.
				Temp.PE.Set_Name(Convert.ToString(PHU.Rows[0].Cells[1].Value));
				Temp.PS.Set_Name(Convert.ToString(PHU.Rows[0].Cells[2].Value));
				
				// HUM is the object the validate handler stores in Hums and draws.
				HUM = Temp ;
				afficher(HUM);
			}

		/// <summary>
		/// Adds the labels in a fixed order: the inlet name, the outlet name, then C.name with its
		/// tag. The removal code depends on that order.
		/// </summary>
		public void Dessiner_Hum(Humidificateur C)
		{
			myPane =Psychro.grf.zg1.GraphPane;
			myPane.Tag = "HPane";
    
			PointPairList list = new PointPairList();
			// The y axis is in g/kg, like row 5, so x is multiplied by 1000: x = 0.008 is plotted
			// at 8.
			list.Add(C.PE.t, C.PE.x*1000);
			list.Add(C.PS.t, C.PS.x*1000);
			
			LineItem myCurve2 = myPane.AddCurve(" ",list, Color.BlueViolet,SymbolType.Circle);
			myCurve2.Tag = C.name;
			myCurve2.Line.Width = 2.0F;
			myCurve2.Line.IsAntiAlias = true;
			myCurve2.Symbol.Fill = new Fill(Color.Red);
			myCurve2.Symbol.Size = 4.0F;
			
			// Point labels sit 0.4 g/kg above their point.
			TextObj text1 = new TextObj(C.PE.name,C.PE.t,C.PE.x*1000 + 0.4,CoordType.AxisXYScale,AlignH.Center,AlignV.Center);
			text1.ZOrder = ZOrder.B_BehindLegend;
			text1.FontSpec.Border.IsVisible = false;
			text1.FontSpec.Fill.IsVisible=false;
			text1.FontSpec.Angle = 0;
			text1.FontSpec.Size = 6;
			myPane.GraphObjList.Add(text1);
        
			TextObj text2 = new TextObj(C.PS.name,C.PS.t,C.PS.x*1000 + 0.4,CoordType.AxisXYScale,AlignH.Center,AlignV.Center);
			text2.ZOrder = ZOrder.B_BehindLegend;
			text2.FontSpec.Border.IsVisible = false;
			text2.FontSpec.Fill.IsVisible=false;
			text2.FontSpec.Angle = 0;
			text2.FontSpec.Size = 6;
			myPane.GraphObjList.Add(text2);

            // The name label sits at the midpoint of the line: an inlet at (20 °C, 0.006) and an
            // outlet at (22 °C, 0.009) place it at (21, 7.5).
            TextObj text3 = new TextObj(C.name,(C.PE.t + C.PS.t)/2,(C.PE.x + C.PS.x)*1000/2,CoordType.AxisXYScale,AlignH.Center,AlignV.Center);
			text3.Tag = C.name ;
			text3.ZOrder = ZOrder.B_BehindLegend;
			text3.FontSpec.Border.IsVisible = false;
			text3.FontSpec.Fill.IsVisible=false;
			text3.FontSpec.FontColor = Color.White ;
			text3.FontSpec.Fill = new Fill(Color.Blue);
			text3.FontSpec.Angle = 0;
			text3.FontSpec.Size = 6;
			myPane.GraphObjList.Add(text3);

			Psychro.grf.zg1.AxisChange();
			Psychro.grf.zg1.Refresh();
			}

		/// <summary>
		/// Finds the entry whose name equals the combo text and records it in Hum_index and the
		/// field index. When names repeat, the last match wins; when none matches, both keep their
		/// earlier values.
		/// </summary>
		private void Selection()
		{
			if (ComboHum.Items.Count > 0)
			{
				string name = ComboHum.Text;
				foreach(Humidificateur C in Hums)
				{
					if (C.name == name)
					{
						Hum_index = C ;

						// IndexOf returns the first position that holds this same object.
						index = Hums.IndexOf(C);
						}
					}
				}

			}

		/// <summary>
		/// Same search as Selection, but each match is also shown in the grid; runs when the combo
		/// selection changes or a key is pressed in it.
		/// </summary>
		private void mise_a_jour_table()
		{
			if (ComboHum.Items.Count > 0)
			{
				string name = ComboHum.Text;
				foreach(Humidificateur C in Hums)
				{
					if (C.name == name)
					{
						Hum_index = C ;
						
						index = Hums.IndexOf(C);
						afficher(Hum_index);
						}
					}
				}

			}

		private void afficher(Humidificateur C)
		{   
			PHU.Rows[0].Cells[1].Value = C.PE.name;
			PHU.Rows[3].Cells[1].Value = C.PE.t.ToString("f1");
			PHU.Rows[4].Cells[1].Value = C.PE.hr.ToString("f1");
			PHU.Rows[5].Cells[1].Value = (C.PE.x*1000).ToString("f2");
			PHU.Rows[6].Cells[1].Value = C.PE.h.ToString("f2");
			PHU.Rows[7].Cells[1].Value = C.PE.vs.ToString("f4");
			// Pressures are divided by 1000 to match the kPa unit cells.
			PHU.Rows[11].Cells[1].Value = (C.PE.pw/1000).ToString("f4");
			PHU.Rows[10].Cells[1].Value = (C.PE.pws/1000).ToString("f4");
			PHU.Rows[8].Cells[1].Value = C.PE.tr.ToString("f1");
			PHU.Rows[9].Cells[1].Value = C.PE.th.ToString("f1");

			PHU.Rows[0].Cells[2].Value = C.PS.name;
			PHU.Rows[3].Cells[2].Value = C.PS.t.ToString("f1");
			PHU.Rows[4].Cells[2].Value = C.PS.hr.ToString("f1");
			PHU.Rows[5].Cells[2].Value = (C.PS.x*1000).ToString("f2");
			PHU.Rows[6].Cells[2].Value = C.PS.h.ToString("f2");
			PHU.Rows[7].Cells[2].Value = C.PS.vs.ToString("f4");
			PHU.Rows[11].Cells[2].Value = (C.PS.pw/1000).ToString("f4");
			PHU.Rows[10].Cells[2].Value = (C.PS.pws/1000).ToString("f4");
			PHU.Rows[8].Cells[2].Value = C.PS.tr.ToString("f1");
			PHU.Rows[9].Cells[2].Value = C.PS.th.ToString("f1");

			PHU.Rows[12].Cells[1].Value = C.name;
			PHU.Rows[13].Cells[1].Value = C.DebitAir.ToString("f0");
			// Air flow in m3/h divided by the inlet specific volume in m3/kg gives kg/h, and the
			// extra 3600 gives kg/s: 3600 m3/h at 0.9 m3/kg shows 1.11.
			PHU.Rows[14].Cells[1].Value = (C.DebitAir/(C.PE.vs*3600)).ToString("f2");
			// Multiplied by 3600 to match the kg/h unit beside it.
			PHU.Rows[15].Cells[1].Value = (C.Debit_vapeur*3600).ToString("f2");
			PHU.Rows[16].Cells[1].Value = C.Puissance_totale.ToString("f2");

			}

		private void PHU_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			Calculer_Hum();
			}

		/// <summary>
		/// Removes the selected humidifier from Hums, the combo and the chart. It needs index set
		/// by a combo selection, and it finds the curve and the three labels by the entry's name,
		/// as the validate handler does.
		/// </summary>
		private void toolStripButtonEffacer_Click ( object sender, EventArgs e)
		{
			if (index == -1)
			{
				MessageBox.Show("Il faut préalablement sélectionner une batterie");
				}
			else 
			{
				// The entry leaves Hums and the combo as soon as the chart lookups run, so a failed
				// lookup below still leaves it removed, with no stale index.
				Hums.RemoveAt(index);
				int index1 = myPane.CurveList.IndexOfTag(Hum_index.name);
				int index2 = myPane.GraphObjList.IndexOfTag(Hum_index.name);
				// The combo item is removed by its current text, which must still be the selected
				// name here; the text is cleared only after the chart is updated.
				ComboHum.Items.Remove(ComboHum.Text);
				index = -1;

				if (index1 < 0)
				{
					MessageBox.Show("le point demander n'existe pas");
					}
				else
				{
					this.myPane.CurveList.RemoveAt(index1);	

					if (index2 < 0)
					{
						MessageBox.Show("le texte du point demander n'existe pas");
						}
					else
					{
						// The tagged label is removed first, then the two point labels before it,
						// as in the validate handler.
						this.myPane.GraphObjList.RemoveAt(index2);
						this.myPane.GraphObjList.RemoveAt(index2 - 1);
						this.myPane.GraphObjList.RemoveAt(index2 - 2);

						Psychro.grf.zg1.AxisChange();
						Psychro.grf.Refresh();

						ComboHum.Text = "" ;

						if (ComboHum.Items.Count > 0)
						{
							ComboHum.Focus();
							mise_a_jour_table();
							}
						}
					}
				}
			}

		/// <summary>
		/// Enabling the draw button only after a calculation means that whatever gets stored and
		/// drawn has just been computed.
		/// </summary>
		private void toolStripButtonCalculer_Click(object sender, EventArgs e)
		{
			Calculer_Hum();
			toolStripButtonValidate.Enabled = true;
			}

		private void ComboHum_SelectedIndexChanged(object sender, EventArgs e)
		{
			mise_a_jour_table();
			}

		private void ComboHum_KeyPress(object sender, KeyPressEventArgs e)
		{
			mise_a_jour_table();
			}

		/// <summary>
		/// Fills column i (1 for inlet, 2 for outlet) with a point's raw values, unformatted unlike
		/// afficher, together with this form's altitude and pabs.
		/// </summary>
		private void Remplissage_point(PointHR pt,  int i)
		{
             
            PHU.Rows[0].Cells[i].Value  = pt.name;
            PHU.Rows[1].Cells[i].Value  = altitude ;
            PHU.Rows[2].Cells[i].Value  = pabs ;
            PHU.Rows[3].Cells[i].Value  = pt.t ;
            PHU.Rows[4].Cells[i].Value  = pt.hr;
            PHU.Rows[5].Cells[i].Value  = pt.x*1000;
            PHU.Rows[6].Cells[i].Value  = pt.h;
            PHU.Rows[7].Cells[i].Value  = pt.vs;
            PHU.Rows[8].Cells[i].Value  = pt.tr;
            PHU.Rows[9].Cells[i].Value  = pt.th;
            PHU.Rows[11].Cells[i].Value = pt.pw/1000;
            PHU.Rows[10].Cells[i].Value = pt.pws/1000;
			}

        
        private void PHU_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A typed inlet temperature or humidity replaces the picked point.
            if (e.ColumnIndex == 1 && (e.RowIndex == 3 || e.RowIndex == 4))
                etat = false;
        }

        private void PHU_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // && binds tighter than ||, so the test is row 0 in column 1 or column 2.
            if (PHU.CurrentCellAddress.X == 1 && PHU.CurrentCellAddress.Y == 0 || PHU.CurrentCellAddress.X == 2 && PHU.CurrentCellAddress.Y == 0)
            {
                // The dialog receives this form's altitude before it opens.
                Psychro.Pt_Proj.SetAltitude(altitude);
                Psychro.Pt_Proj.ShowDialog();
                // choisi is read after the modal dialog closes; when it is false, the grid and
                // Entree stay unchanged.
                if (Psychro.Pt_Proj.choisi)
                {
                    // The dialog point fills the column that was double-clicked. It becomes
                    // Entree only when the inlet column was clicked.
                    Remplissage_point(Psychro.Pt_Proj.P, PHU.CurrentCellAddress.X);
                    if (PHU.CurrentCellAddress.X == 1)
                    {
                        Entree = Psychro.Pt_Proj.P;
                        etat = true;
                    }
                }
            }
        }
	}
}
