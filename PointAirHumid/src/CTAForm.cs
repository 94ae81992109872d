/*
 * Computes an air-handling unit in a grid. An inlet point read from the green cells passes through
 * a cooling coil, then a heating coil, then a steam humidifier, each built from the PS outlet
 * point of the one before. Absolute pressure is derived from the altitude on Load, so SetAltitude
 * must be called before the form is shown. Calculate fills the point columns and powers and
 * enables Validate. Validate recomputes, names the components after the unit and hands each one to
 * its own form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using air_humide;

namespace PointAirHumid
{
	/// <summary>
	/// Centrale de traitement d'air : batterie froide, puis batterie chaude, puis humidificateur
	/// vapeur, chacun alimenté par la sortie du précédent, avec un seul débit d'air.
	/// </summary>
	public class CTAForm : Form
	{
		/// <summary>
		/// Converted into pabs only on Load, so a later SetAltitude does not change the pressure
		/// already shown.
		/// </summary>
		double altitude;
		public double pabs;
		public BatterieFroide BF;
		public BatterieChaude BC;
		public Humidificateur HUM;
		private ToolStrip toolStrip1;
		private DataGridView PCTA;
		public ToolStripComboBox ComboCTA;
		private ToolStripButton toolStripButtonValidate;
		private ToolStripButton toolStripButtonCalculer;
		private ToolStripLabel toolStripLabel1;

		public CTAForm()
		{
			InitializeComponent();
			// 18 lignes : 0 à 11 les points, 12 à 17 les données et résultats de la CTA
			for (int i = 0; i < 18; i++) PCTA.Rows.Add();
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTAForm));
			this.toolStrip1 = new ToolStrip();
			this.toolStripButtonCalculer = new ToolStripButton();
			this.toolStripButtonValidate = new ToolStripButton();
			this.toolStripLabel1 = new ToolStripLabel();
			this.ComboCTA = new ToolStripComboBox();
			this.PCTA = new DataGridView();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PCTA)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new Size(30, 30);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButtonCalculer,
				this.toolStripButtonValidate,
				this.toolStripLabel1,
				this.ComboCTA});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButtonCalculer
			// 
			this.toolStripButtonCalculer.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCalculer.Image = ((Image)(resources.GetObject("toolStripButtonCalculer.Image")));
			this.toolStripButtonCalculer.Name = "toolStripButtonCalculer";
			this.toolStripButtonCalculer.Text = "Calculer";
			this.toolStripButtonCalculer.Click += new EventHandler(this.toolStripButtonCalculer_Click);
			// 
			// toolStripButtonValidate
			// 
			this.toolStripButtonValidate.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonValidate.Enabled = false;
			this.toolStripButtonValidate.Image = ((Image)(resources.GetObject("toolStripButtonValidate.Image")));
			this.toolStripButtonValidate.Name = "toolStripButtonValidate";
			this.toolStripButtonValidate.Text = "Valider";
			this.toolStripButtonValidate.Click += new EventHandler(this.toolStripButtonValidate_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Text = "Nom:";
			// 
			// ComboCTA
			// 
			this.ComboCTA.BackColor = Color.LightGreen;
			this.ComboCTA.Name = "ComboCTA";
			this.ComboCTA.Size = new Size(121, 37);
			// 
			// PCTA
			// 
			this.PCTA.AllowUserToAddRows = false;
			this.PCTA.AllowUserToDeleteRows = false;
			this.PCTA.AllowUserToResizeRows = false;
			this.PCTA.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.PCTA.Columns.Add("Propertie", "Propriété");
			this.PCTA.Columns.Add("PE", "Entrée");
			this.PCTA.Columns.Add("SBF", "Batterie froide");
			this.PCTA.Columns.Add("SBC", "Batterie chaude");
			this.PCTA.Columns.Add("SHUM", "Humidificateur");
			this.PCTA.Columns.Add("Unit", "Unités");
			foreach (DataGridViewColumn c in this.PCTA.Columns)
			{
				c.SortMode = DataGridViewColumnSortMode.NotSortable;
				c.Width = 95;
			}
			this.PCTA.Columns[0].Width = 110;
			this.PCTA.Columns[5].Width = 60;
			this.PCTA.Dock = DockStyle.Fill;
			this.PCTA.Name = "PCTA";
			this.PCTA.RowHeadersWidth = 4;
			this.PCTA.TabIndex = 1;
			// 
			// CTAForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(600, 480);
			this.Controls.Add(this.PCTA);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CTAForm";
			this.Text = "CTA";
			this.Load += new EventHandler(this.CTAForm_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PCTA)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void SetAltitude(double alt)
		{
			altitude = alt;
		}

		/// <summary>
		/// At 0 m this gives 101325 Pa. At 1000 m, 1 − 0.022577 = 0.977423, and that raised to
		/// 5.2559 is about 0.8869, giving about 89866 Pa. Above about 44293 m the log argument is
		/// negative and the result is NaN.
		/// </summary>
		private double pression(double altitude)
		{
			// formule barométrique, en Pa : 101325·(1 − 2.2577e-5·z)^5.2559
			return 101325 * Math.Exp(Math.Log(1 - 2.2577e-5 * altitude) * 5.2559);
		}

		private void CTAForm_Load(object sender, EventArgs e)
		{
			pabs = pression(altitude);

			// Both arrays have 18 entries, one per row added in the constructor and indexed by row
			// number. Columns 1 to 4 hold the inlet, cooling, heating and humidifier points.
			string[] proprietes = { "Point", "Altitude", "Pression", "Température", "Humidité rel.", "Humidité abs.", "Enthalpie", "Volume spécifique", "T rosée", "T humide", "Pression Sat", "Pression Vap", "CTA", "Débit d'air", "T surface BF", "Puissance totale", "Puissance sensible", "Puissance CTA" };
			string[] unites = { "", "[m]", "[Pa]", "[°C]", "[%]", "[g/kg]", "[kJ/kg]", "[m3/kg]", "[°C]", "[°C]", "[KPa]", "[kPa]", "", "[m3/h]", "[°C]", "[kW]", "[kW]", "[kW]" };
			for (int i = 0; i < PCTA.RowCount; i++)
			{
				foreach (DataGridViewCell c in PCTA.Rows[i].Cells) c.ReadOnly = true;
				PCTA.Rows[i].Cells[0].Value = proprietes[i];
				PCTA.Rows[i].Cells[5].Value = unites[i];
			}
			PCTA.Rows[12].DefaultCellStyle.BackColor = Color.LightSlateGray;
			for (int j = 1; j <= 4; j++)
			{
				PCTA.Rows[1].Cells[j].Value = altitude.ToString("f0");
				PCTA.Rows[2].Cells[j].Value = pabs.ToString("f2");
			}

			// cellules de saisie en vert : noms des points, entrée T et HR, T sortie BF et BC,
			// HR sortie humidificateur, débit d'air et température de surface de la BF
			foreach (DataGridViewCell c in new DataGridViewCell[] {
				PCTA.Rows[0].Cells[1], PCTA.Rows[3].Cells[1], PCTA.Rows[4].Cells[1],
				PCTA.Rows[0].Cells[2], PCTA.Rows[3].Cells[2],
				PCTA.Rows[0].Cells[3], PCTA.Rows[3].Cells[3],
				PCTA.Rows[0].Cells[4], PCTA.Rows[4].Cells[4],
				PCTA.Rows[13].Cells[1], PCTA.Rows[14].Cells[2] })
			{
				c.ReadOnly = false;
				c.Style.BackColor = Color.LightGreen;
			}
		}

		private bool Calculer_CTA()
		{
			double T_sortie_BF = Convert.ToDouble(PCTA.Rows[3].Cells[2].Value);
			double T_surface_BF = Convert.ToDouble(PCTA.Rows[14].Cells[2].Value);
			if (T_surface_BF > T_sortie_BF)
			{
				MessageBox.Show("la température de surface de la batterie est incohérente");
				return false;
			}
			double debit_air = Convert.ToDouble(PCTA.Rows[13].Cells[1].Value);
			PointHR Entree = new PointHR(Convert.ToString(PCTA.Rows[0].Cells[1].Value), Convert.ToDouble(PCTA.Rows[3].Cells[1].Value), Convert.ToDouble(PCTA.Rows[4].Cells[1].Value), pabs);

			// All three components share the one air flow. Only the cooling coil takes a surface
			// temperature, and the humidifier takes an outlet relative humidity instead of a
			// temperature.
			BF = new BatterieFroide(Entree, T_sortie_BF, T_surface_BF, debit_air);
			BC = new BatterieChaude(BF.PS, Convert.ToDouble(PCTA.Rows[3].Cells[3].Value), debit_air);
			HUM = new Humidificateur(BC.PS, Convert.ToDouble(PCTA.Rows[4].Cells[4].Value), debit_air);
			// Names are applied after construction, from row 0 of each outlet column.
			BF.PS.Set_Name(Convert.ToString(PCTA.Rows[0].Cells[2].Value));
			BC.PS.Set_Name(Convert.ToString(PCTA.Rows[0].Cells[3].Value));
			HUM.PS.Set_Name(Convert.ToString(PCTA.Rows[0].Cells[4].Value));

			afficher_point(Entree, 1);
			afficher_point(BF.PS, 2);
			afficher_point(BC.PS, 3);
			afficher_point(HUM.PS, 4);
			PCTA.Rows[15].Cells[2].Value = BF.Puissance_totale.ToString("f2");
			PCTA.Rows[16].Cells[2].Value = BF.Puissance_sensible.ToString("f2");
			PCTA.Rows[15].Cells[3].Value = BC.Puissance_totale.ToString("f2");
			PCTA.Rows[15].Cells[4].Value = HUM.Puissance_totale.ToString("f2");
			// Row 17 sums the three total powers. Sensible power is shown for the cooling coil
			// only.
			PCTA.Rows[17].Cells[1].Value = (BF.Puissance_totale + BC.Puissance_totale + HUM.Puissance_totale).ToString("f2");
			return true;
		}

		private void afficher_point(PointHR pt, int i)
		{
			PCTA.Rows[0].Cells[i].Value = pt.name;
			PCTA.Rows[3].Cells[i].Value = pt.t.ToString("f1");
			PCTA.Rows[4].Cells[i].Value = pt.hr.ToString("f1");
			PCTA.Rows[5].Cells[i].Value = (pt.x * 1000).ToString("f2");
			PCTA.Rows[6].Cells[i].Value = pt.h.ToString("f2");
			PCTA.Rows[7].Cells[i].Value = pt.vs.ToString("f4");
			PCTA.Rows[8].Cells[i].Value = pt.tr.ToString("f1");
			PCTA.Rows[9].Cells[i].Value = pt.th.ToString("f1");
			PCTA.Rows[10].Cells[i].Value = (pt.pws / 1000).ToString("f4");
			PCTA.Rows[11].Cells[i].Value = (pt.pw / 1000).ToString("f4");
		}

		private void toolStripButtonCalculer_Click(object sender, EventArgs e)
		{
			toolStripButtonValidate.Enabled = Calculer_CTA();
		}

		private void toolStripButtonValidate_Click(object sender, EventArgs e)
		{
			if (ComboCTA.Text == "")
			{
				MessageBox.Show("Spécifier le nom de la CTA");
				return;
			}
			// Recomputing here keeps the stored components in step with the grid, even if cells
			// were edited since Calculate.
			if (!Calculer_CTA()) return;
			if (ComboCTA.FindStringExact(ComboCTA.Text) == -1) ComboCTA.Items.Add(ComboCTA.Text);

			// chaque composant est rangé et dessiné par son propre formulaire : il est ainsi
			// enregistré, listé dans les points du projet, exporté et effaçable depuis ce formulaire
			BF.name = ComboCTA.Text + "-BF";
			BC.name = ComboCTA.Text + "-BC";
			HUM.name = ComboCTA.Text + "-HUM";
			// The -BF, -BC and -HUM suffixes tell apart the three objects added to the other
			// forms' lists.
			Psychro.BFForm.Batteries.Add(BF);
			Psychro.BFForm.Dessiner_BF(BF);
			Psychro.BCForm.Batteries.Add(BC);
			Psychro.BCForm.Dessiner_BC(BC);
			Psychro.HForm.Hums.Add(HUM);
			Psychro.HForm.Dessiner_Hum(HUM);
			toolStripButtonValidate.Enabled = false;
		}
	}
}
