/*
 * Computes an adiabatic air washer. From an inlet point, an outlet relative humidity and an air
 * flow, it builds a Laveur, shows both points and the flows in a grid, and plots the process on
 * the shared psychrometric chart. The inlet can be typed, or picked from the project points by
 * double-clicking its name cell; picking sets etat so that Calculer_Lav keeps the picked point.
 * Validated washers are kept in Laveurs and chosen by name in ComboLav. That choice drives
 * Selection, index and Lav_index, which Validate and Effacer act on.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using air_humide;

namespace PointAirHumid
{
	/// <summary>
	/// Laveur d'air (humidification adiabatique) : la sortie est sur la droite d'enthalpie de l'entrée.
	/// </summary>
	public class LForm : Form
	{
		double altitude;
		public double pabs;
		/// <summary>
		/// Result of the last calculation. Calculer_Lav always builds a new object, so
		/// recalculating never alters a washer already stored in Laveurs.
		/// </summary>
		public Laveur LAV = new Laveur();
		private ToolStrip toolStrip1;
		private DataGridView PLA;
		public ToolStripComboBox ComboLav;
		bool etat = false;
		/// <summary>
		/// Null until Dessiner_Lav runs, which assigns the chart's shared GraphPane.
		/// </summary>
		public GraphPane myPane;
		PointHR Entree = new PointHR();
		public ArrayList Laveurs = new ArrayList();
		private ToolStripButton toolStripButtonValidate;
		private ToolStripButton toolStripButtonCalculer;
		private ToolStripButton toolStripButtonEffacer;
		private ToolStripLabel toolStripLabel1;
		/// <summary>
		/// Lav_index and index hold the washer found by Selection and its position in Laveurs.
		/// index is -1 when nothing is selected.
		/// </summary>
		Laveur Lav_index = new Laveur();
		int index = -1;

		public LForm()
		{
			InitializeComponent();
			// 17 lignes, adressées par index de 0 à 16 dans LForm_Load et afficher
			for (int i = 0; i < 17; i++) PLA.Rows.Add();
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LForm));
			this.toolStrip1 = new ToolStrip();
			this.toolStripButtonCalculer = new ToolStripButton();
			this.toolStripButtonValidate = new ToolStripButton();
			this.toolStripButtonEffacer = new ToolStripButton();
			this.toolStripLabel1 = new ToolStripLabel();
			this.ComboLav = new ToolStripComboBox();
			this.PLA = new DataGridView();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PLA)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new Size(30, 30);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButtonCalculer,
				this.toolStripButtonValidate,
				this.toolStripButtonEffacer,
				this.toolStripLabel1,
				this.ComboLav});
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
			// toolStripButtonEffacer
			// 
			this.toolStripButtonEffacer.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonEffacer.Image = ((Image)(resources.GetObject("toolStripButtonEffacer.Image")));
			this.toolStripButtonEffacer.Name = "toolStripButtonEffacer";
			this.toolStripButtonEffacer.Text = "Effacer";
			this.toolStripButtonEffacer.Click += new EventHandler(this.toolStripButtonEffacer_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Text = "Nom:";
			// 
			// ComboLav
			// 
			this.ComboLav.BackColor = Color.LightGreen;
			this.ComboLav.Name = "ComboLav";
			this.ComboLav.Size = new Size(121, 37);
			this.ComboLav.SelectedIndexChanged += new EventHandler(this.ComboLav_SelectedIndexChanged);
			this.ComboLav.KeyPress += new KeyPressEventHandler(this.ComboLav_KeyPress);
			// 
			// PLA
			// 
			this.PLA.AllowUserToAddRows = false;
			this.PLA.AllowUserToDeleteRows = false;
			this.PLA.AllowUserToResizeColumns = false;
			this.PLA.AllowUserToResizeRows = false;
			this.PLA.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.PLA.Columns.Add("Propertie", "Propriété");
			this.PLA.Columns.Add("PE", "Entrée");
			this.PLA.Columns.Add("PS", "Sortie");
			this.PLA.Columns.Add("Unit", "Unités");
			this.PLA.Columns[1].Width = 70;
			this.PLA.Columns[2].Width = 70;
			this.PLA.Columns[3].Width = 45;
			foreach (DataGridViewColumn c in this.PLA.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.PLA.Dock = DockStyle.Fill;
			this.PLA.Name = "PLA";
			this.PLA.RowHeadersWidth = 4;
			this.PLA.TabIndex = 1;
			this.PLA.MouseDoubleClick += new MouseEventHandler(this.PLA_MouseDoubleClick);
			this.PLA.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.PLA_CellBeginEdit);
			// 
			// LForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(292, 454);
			this.Controls.Add(this.PLA);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LForm";
			this.Text = "Laveur d'Air";
			this.Load += new EventHandler(this.LForm_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PLA)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void SetAltitude(double alt)
		{
			altitude = alt;
		}

		private double pression(double altitude)
		{
			// formule barométrique, en Pa : 101325·(1 − 2.2577e-5·z)^5.2559
			return 101325 * Math.Exp(Math.Log(1 - 2.2577e-5 * altitude) * 5.2559);
		}

		private void LForm_Load(object sender, EventArgs e)
		{
			pabs = pression(altitude);

			// Names already in the combo are not added again, so loading the form again does not
			// duplicate entries.
			foreach (Laveur L in Laveurs)
			{
				if (ComboLav.Items.IndexOf(L.name) == -1) ComboLav.Items.Add(L.name);
			}

			string[] proprietes = { "Point", "Altitude", "Pression", "Température", "Humidité rel.", "Humidité abs.", "Enthalpie", "Volume spécifique", "T rosée", "T humide", "Pression Sat", "Pression Vap", "Laveur d'Air", "Débit d'air", "Débit massique", "Débit d'eau", "Puissance sensible" };
			// There are 12 units for 17 rows, hence the length check below.
			string[] unites = { "", "[m]", "[Pa]", "[°C]", "[%]", "[g/kg]", "[kJ/kg]", "[m3/kg]", "[°C]", "[°C]", "[KPa]", "[kPa]" };
			for (int i = 0; i < PLA.RowCount; i++)
			{
				foreach (DataGridViewCell c in PLA.Rows[i].Cells) c.ReadOnly = true;
				PLA.Rows[i].Cells[0].Value = proprietes[i];
				if (i < unites.Length) PLA.Rows[i].Cells[3].Value = unites[i];
			}
			PLA.Rows[12].DefaultCellStyle.BackColor = Color.LightSlateGray;

			// les unités des débits et puissances sont dans la colonne 2, la colonne 1 porte les valeurs
			PLA.Rows[13].Cells[2].Value = "[m3/h]";
			PLA.Rows[14].Cells[2].Value = "[kg/s]";
			PLA.Rows[15].Cells[2].Value = "[kg/h]";
			PLA.Rows[16].Cells[2].Value = "[kW]";

			PLA.Rows[1].Cells[1].Value = altitude.ToString("f0"); //entrée altitude
			PLA.Rows[2].Cells[1].Value = pabs.ToString("f2"); //entrée Pression
			PLA.Rows[1].Cells[2].Value = altitude.ToString("f0");
			PLA.Rows[2].Cells[2].Value = pabs.ToString("f2");

			// cellules de saisie en vert : nom, T et HR d'entrée ; nom et HR de sortie ; débit d'air
			foreach (DataGridViewCell c in new DataGridViewCell[] { PLA.Rows[0].Cells[1], PLA.Rows[3].Cells[1], PLA.Rows[4].Cells[1], PLA.Rows[0].Cells[2], PLA.Rows[4].Cells[2], PLA.Rows[13].Cells[1] })
			{
				c.ReadOnly = false;
				c.Style.BackColor = Color.LightGreen;
			}
		}

		/// <summary>
		/// Only a new name adds a combo entry. In the other two cases the washer is found by name
		/// through Selection, and only the last case recalculates from the grid.
		/// </summary>
		private void toolStripButtonValidate_Click(object sender, EventArgs e)
		{
			if (ComboLav.Text == "") MessageBox.Show("Spécifier un nom pour le laveur d'air");
			else if (ComboLav.Items.IndexOf(ComboLav.Text) == -1)
			{
				ComboLav.Items.Add(ComboLav.Text);
				Calculer_Lav();
				Laveurs.Add(LAV);
				Dessiner_Lav(LAV);
				toolStripButtonValidate.Enabled = false;
			}
			// un laveur de ce nom est listé mais pas dessiné : on le dessine
			else if (myPane.CurveList.IndexOfTag(ComboLav.Text) < 0)
			{
				Selection();
				Dessiner_Lav(Lav_index);
				toolStripButtonValidate.Enabled = false;
			}
			else
			{
				// déjà dessiné : on retire l'ancien (liste et graphique) puis on recalcule et redessine
				Selection();
				Laveurs.Remove(Lav_index);
				Retirer_du_graphique(Lav_index.name);
				index = -1;
				Calculer_Lav();
				Laveurs.Add(LAV);
				Dessiner_Lav(LAV);
				toolStripButtonValidate.Enabled = false;
			}
		}

		/// <summary>
		/// Retire la courbe et les trois textes (entrée, sortie, nom) ; seul le nom porte le tag.
		/// </summary>
		private bool Retirer_du_graphique(string nom)
		{
			// The entry and outlet texts carry no tag and are found by position, just before the
			// name text, in the order Dessiner_Lav adds them. If the curve is found but the text
			// is not, the curve is already gone when false is returned.
			int index1 = myPane.CurveList.IndexOfTag(nom);
			int index2 = myPane.GraphObjList.IndexOfTag(nom);
			if (index1 < 0)
			{
				MessageBox.Show("le point demander n'existe pas");
				return false;
			}
			myPane.CurveList.RemoveAt(index1);
			if (index2 < 0)
			{
				MessageBox.Show("le texte du point demander n'existe pas");
				return false;
			}
			myPane.GraphObjList.RemoveAt(index2);
			// Removing index2 first leaves index2 - 1 and index2 - 2 pointing at the outlet text
			// and then the inlet text, because only the items after index2 shift.
			myPane.GraphObjList.RemoveAt(index2 - 1);
			myPane.GraphObjList.RemoveAt(index2 - 2);
			Psychro.grf.zg1.AxisChange();
			Psychro.grf.Refresh();
			return true;
		}

		private void Calculer_Lav()
		{
			// etat : l'entrée a été choisie dans les points du projet, et ni sa température ni son
			// humidité n'ont été saisies depuis
			if (!etat)
			{
				Entree = new PointHR(Convert.ToString(PLA.Rows[0].Cells[1].Value), Convert.ToDouble(PLA.Rows[3].Cells[1].Value), Convert.ToDouble(PLA.Rows[4].Cells[1].Value), pabs);
			}
			double hr_sortie = Convert.ToDouble(PLA.Rows[4].Cells[2].Value);
			double debit_air = Convert.ToDouble(PLA.Rows[13].Cells[1].Value);

			// Laveur derives the outlet from the inlet, the outlet humidity and the flow. The
			// names are set afterwards from row 0 and from the combo text.
			Laveur L = new Laveur(Entree, hr_sortie, debit_air);
			L.name = ComboLav.Text;
			L.PE.Set_Name(Convert.ToString(PLA.Rows[0].Cells[1].Value));
			L.PS.Set_Name(Convert.ToString(PLA.Rows[0].Cells[2].Value));
			LAV = L;
			afficher(LAV);
		}

		public void Dessiner_Lav(Laveur C)
		{
			myPane = Psychro.grf.zg1.GraphPane;
			myPane.Tag = "LPane";

			PointPairList list = new PointPairList();
			// The axes are dry-bulb temperature and absolute humidity in g/kg, so x is scaled by
			// 1000. For example, x = 0.0085 plots at 8.5.
			list.Add(C.PE.t, C.PE.x * 1000);
			list.Add(C.PS.t, C.PS.x * 1000);

			LineItem myCurve = myPane.AddCurve(" ", list, Color.DarkCyan, SymbolType.Circle);
			myCurve.Tag = C.name;
			myCurve.Line.Width = 2.0F;
			myCurve.Line.IsAntiAlias = true;
			myCurve.Symbol.Fill = new Fill(Color.Red);
			myCurve.Symbol.Size = 4.0F;

			// textes dans l'ordre entrée, sortie, puis le nom (seul tagué) : Effacer et Valider en dépendent
			myPane.GraphObjList.Add(Texte(C.PE.name, C.PE.t, C.PE.x * 1000 + 0.4));
			myPane.GraphObjList.Add(Texte(C.PS.name, C.PS.t, C.PS.x * 1000 + 0.4));
			// The name is centred on the segment midpoint. The point labels sit 0.4 g/kg above
			// their points.
			TextObj nom = Texte(C.name, (C.PE.t + C.PS.t) / 2, (C.PE.x + C.PS.x) * 1000 / 2);
			nom.Tag = C.name;
			nom.FontSpec.FontColor = Color.White;
			nom.FontSpec.Fill = new Fill(Color.Blue);
			myPane.GraphObjList.Add(nom);

			Psychro.grf.zg1.AxisChange();
			Psychro.grf.zg1.Refresh();
		}

		private TextObj Texte(string s, double x, double y)
		{
			TextObj t = new TextObj(s, x, y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
			t.ZOrder = ZOrder.B_BehindLegend;
			t.FontSpec.Border.IsVisible = false;
			t.FontSpec.Fill.IsVisible = false;
			t.FontSpec.Angle = 0;
			t.FontSpec.Size = 6;
			return t;
		}

		/// <summary>
		/// Cherche le laveur du nom affiché dans la liste ; si plusieurs portent ce nom, le dernier l'emporte.
		/// </summary>
		private void Selection()
		{
			// When no name matches, index and Lav_index keep their previous values, which is why
			// mise_a_jour_table resets index to -1 first.
			foreach (Laveur L in Laveurs)
			{
				if (L.name == ComboLav.Text)
				{
					Lav_index = L;
					index = Laveurs.IndexOf(L);
				}
			}
		}

		private void mise_a_jour_table()
		{
			index = -1;
			Selection();
			if (index != -1) afficher(Lav_index);
		}

		private void afficher(Laveur C)
		{
			Remplissage_point(C.PE, 1);
			Remplissage_point(C.PS, 2);
			PLA.Rows[12].Cells[1].Value = C.name;
			PLA.Rows[13].Cells[1].Value = C.DebitAir.ToString("f0");
			// Mass flow in kg/s is m3/h ÷ (specific volume × 3600). For 3600 m3/h and vs = 0.85
			// m3/kg this gives 1.18.
			PLA.Rows[14].Cells[1].Value = (C.DebitAir / (C.PE.vs * 3600)).ToString("f2");
			// Debit_eau est en kg/s, affiché en kg/h
			PLA.Rows[15].Cells[1].Value = (C.Debit_eau * 3600).ToString("f2");
			PLA.Rows[16].Cells[1].Value = C.Puissance_sensible.ToString("f2");
		}

		private void toolStripButtonEffacer_Click(object sender, EventArgs e)
		{
			// index comes only from a name match. After a delete, or after a Validate that
			// recomputes, it stays -1 until a name is selected again.
			if (index == -1)
			{
				MessageBox.Show("Il faut préalablement sélectionner un laveur");
				return;
			}
			// The washer leaves the list and the combo before the chart. If the chart removal
			// fails, the combo text and grid are left as they are.
			Laveurs.RemoveAt(index);
			ComboLav.Items.Remove(ComboLav.Text);
			index = -1;
			if (Retirer_du_graphique(Lav_index.name))
			{
				ComboLav.Text = "";
				if (ComboLav.Items.Count > 0)
				{
					ComboLav.Focus();
					mise_a_jour_table();
				}
			}
		}

		private void toolStripButtonCalculer_Click(object sender, EventArgs e)
		{
			Calculer_Lav();
			// No success check here: Calculate always enables Validate, and only Validate stores
			// the washer.
			toolStripButtonValidate.Enabled = true;
		}

		private void ComboLav_SelectedIndexChanged(object sender, EventArgs e)
		{
			mise_a_jour_table();
		}

		private void ComboLav_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Each key press repeats the lookup using the combo's current text.
			mise_a_jour_table();
		}

		private void Remplissage_point(PointHR pt, int i)
		{
			PLA.Rows[0].Cells[i].Value = pt.name;
			// Altitude comes from this form but pressure comes from the point itself, so a picked
			// project point shows its own pressure.
			PLA.Rows[1].Cells[i].Value = altitude.ToString("f0");
			PLA.Rows[2].Cells[i].Value = pt.p.ToString("f2");
			PLA.Rows[3].Cells[i].Value = pt.t.ToString("f1");
			PLA.Rows[4].Cells[i].Value = pt.hr.ToString("f1");
			PLA.Rows[5].Cells[i].Value = (pt.x * 1000).ToString("f2");
			PLA.Rows[6].Cells[i].Value = pt.h.ToString("f2");
			PLA.Rows[7].Cells[i].Value = pt.vs.ToString("f4");
			PLA.Rows[8].Cells[i].Value = pt.tr.ToString("f1");
			PLA.Rows[9].Cells[i].Value = pt.th.ToString("f1");
			PLA.Rows[10].Cells[i].Value = (pt.pws / 1000).ToString("f4");
			PLA.Rows[11].Cells[i].Value = (pt.pw / 1000).ToString("f4");
		}

		private void PLA_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// une température ou une humidité d'entrée saisie remplace le point choisi
			if (e.ColumnIndex == 1 && (e.RowIndex == 3 || e.RowIndex == 4)) etat = false;
		}

		private void PLA_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// seules les cellules du nom d'entrée et de sortie ouvrent les points du projet
			if (PLA.CurrentCellAddress.Y == 0 && (PLA.CurrentCellAddress.X == 1 || PLA.CurrentCellAddress.X == 2))
			{
				Psychro.Pt_Proj.SetAltitude(altitude);
				Psychro.Pt_Proj.ShowDialog();
				// The choice is read from Pt_Proj after the dialog closes. When choisi is false,
				// the grid is left unchanged.
				if (Psychro.Pt_Proj.choisi)
				{
					Remplissage_point(Psychro.Pt_Proj.P, PLA.CurrentCellAddress.X);
					// seul un point choisi dans la colonne d'entrée devient l'entrée
					if (PLA.CurrentCellAddress.X == 1)
					{
						Entree = Psychro.Pt_Proj.P;
						etat = true;
					}
				}
			}
		}
	}
}
