/*
 * Computes the mix of two moist-air points into a third using the Melange and PointHR classes,
 * shows all three states in a 14-row grid and plots them on the shared ZedGraph chart reached
 * through Psychro.grf. The user types names, temperatures, relative humidities and flows into the
 * green cells, or picks an inlet point through the Psychro.Pt_Proj dialog. Calculer_M builds the
 * mix from the grid and writes the results back through afficher. The validate handler then stores
 * the mix in Melanges and draws a curve and four labels, all found later by the mix name. Picking
 * a name reloads a stored mix, and the delete handler removes it from the list, the combo box and
 * the chart; SetAltitude must be called before the form loads, because MForm_Load derives the
 * pressure from it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using air_humide;

namespace PointAirHumid
{
	public class MForm : Form
	{

        /// <summary>
        /// Site altitude in metres, set through SetAltitude; MForm_Load turns it into pabs.
        /// </summary>
        private double altitude;
        /// <summary>
        /// Absolute pressure in Pa handed to every PointHR built here; within this class it is
        /// recomputed only in MForm_Load, so a later SetAltitude call leaves it unchanged until the
        /// next load.
        /// </summary>
        public double pabs;

        public bool etat=false;


        /// <summary>
        /// Most recent mix built by Calculer_M; the validate handler stores and draws this object.
        /// </summary>
        public Melange Mel = new Melange();
        /// <summary>
        /// Stored mixes, searched by their name field; the validate handler adds a name to the
        /// combo box only when it is not there yet.
        /// </summary>
        public ArrayList Melanges = new ArrayList();
        /// <summary>
        /// Mix matched by name in Selectionner or mise_a_jour_table; index holds its position in
        /// Melanges, or -1 when nothing is selected, which the delete handler checks.
        /// </summary>
        private Melange Melange_index = new Melange();
        private int index = -1;
        /// <summary>
        /// Chart pane taken from Psychro.grf.zg1 by Dessiner_M; the handlers look up curves and
        /// labels in it by mix name.
        /// </summary>
        public GraphPane myPane;
        /// <summary>
        /// Grid layout: rows 0 to 13 hold the properties; column 0 is the label, columns 1 and 2
        /// are the two inlet points, column 3 is the mix and column 4 is the unit.
        /// </summary>
        private DataGridView PM;
        private DataGridViewTextBoxColumn Propertie;
        private DataGridViewTextBoxColumn In1;
        private DataGridViewTextBoxColumn In2;
        private DataGridViewTextBoxColumn Out;
        private DataGridViewTextBoxColumn Unit;
        private ToolStrip toolStripM;
        private ToolStripButton toolStripButtonValidate;
        public  ToolStripComboBox ComboBoxM_Nom;
        private Panel panel1;
        private ToolStripButton toolStripButtonEffacer;
        private ToolStripLabel toolStripNomMelange;
        private ToolStripButton toolStripButtonCalculer;

		private System.ComponentModel.IContainer components = null;

		public MForm()
		{
			InitializeComponent();

            // MForm_Load, afficher and Remplissage_point address rows 0 to 13 directly, and the
            // grid forbids user-added rows, so exactly these 14 rows must exist.
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
            PM.Rows.Add();
		}

        public void SetAltitude(double alt)
        {
            this.altitude = alt;

        }//SetAltitude

        //Fonction
        private double pression(double altitude)
        {
            // Standard barometric formula p = 101325·(1 − 2.25577e-5·h)^5.2559, written as
            // exp(ln·n). At h = 0 it gives 101325 Pa. At h = 1000 m: 1 − 0.0225577 = 0.97744, ln =
            // −0.02282, × 5.2559 = −0.11992, exp = 0.88699, giving about 89875 Pa. Above about
            // 44330 m the log argument is negative and the result is NaN.
            return 101325 * Math.Exp(Math.Log(1 - 0.0000225577 * altitude) * 5.2559);

        }//calcul_pression_atmospherique

        private void MForm_Load(object sender, System.EventArgs e)
        {

            // Pressure is derived once here, then copied into rows 1 and 2 of all three data
            // columns.
            pabs = pression(altitude);

            //Ajouter les melanges deja creer
            foreach (Melange Mel in Melanges)
            {
                // The loop variable shadows the Mel field; each stored name enters the combo box
                // once, even when several stored mixes share it.
                int findString = ComboBoxM_Nom.Items.IndexOf(Mel.name);
                if (findString == -1)
                    ComboBoxM_Nom.Items.Add(Mel.name);
            }



            //table Melange

            PM.Rows[0].Cells[0].Value = "Point";
            PM.Rows[0].Cells[0].ReadOnly = false;

            PM.Rows[1].Cells[0].Value = "Altitude";
            PM.Rows[1].Cells[0].ReadOnly = true;

            PM.Rows[2].Cells[0].Value = "Pression";
            PM.Rows[2].Cells[0].ReadOnly = true;

            PM.Rows[3].Cells[0].Value = "Température"; //variable
            PM.Rows[3].Cells[0].ReadOnly = true;

            PM.Rows[4].Cells[0].Value = "Humidité rel."; //variable
            PM.Rows[4].Cells[0].ReadOnly = true;

            PM.Rows[5].Cells[0].Value = "Humidité abs.";
            PM.Rows[5].Cells[0].ReadOnly = true;

            PM.Rows[6].Cells[0].Value = "Enthalpie";
            PM.Rows[6].Cells[0].ReadOnly = true;

            PM.Rows[7].Cells[0].Value = "Volume spécifique";
            PM.Rows[7].Cells[0].ReadOnly = true;

            PM.Rows[8].Cells[0].Value = "T rosée";
            PM.Rows[8].Cells[0].ReadOnly = true;

            PM.Rows[9].Cells[0].Value = "T humide";
            PM.Rows[9].Cells[0].ReadOnly = true;

            PM.Rows[10].Cells[0].Value = "Pression Sat";
            PM.Rows[10].Cells[0].ReadOnly = true;

            PM.Rows[11].Cells[0].Value = "Pression Vap";
            PM.Rows[11].Cells[0].ReadOnly = true;

            PM.Rows[12].Cells[0].Value = "Débit Volumique";
            PM.Rows[12].Cells[0].ReadOnly = true;

            PM.Rows[13].Cells[0].Value = "Débit Massique";
            PM.Rows[13].Cells[0].ReadOnly = true;

            PM.Rows[0].Cells[4].ReadOnly = true;


            PM.Rows[1].Cells[4].Value = "[m]";
            PM.Rows[2].Cells[4].Value = "[Pa]";
            PM.Rows[2].Cells[4].ReadOnly = true;
            PM.Rows[3].Cells[4].Value = "[°C]";
            PM.Rows[3].Cells[4].ReadOnly = true;
            PM.Rows[4].Cells[4].Value = "[%]";
            PM.Rows[4].Cells[4].ReadOnly = true;
            PM.Rows[5].Cells[4].Value = "[g/kg]";
            PM.Rows[5].Cells[4].ReadOnly = true;
            PM.Rows[6].Cells[4].Value = "[kJ/kg]";
            PM.Rows[6].Cells[4].ReadOnly = true;
            PM.Rows[7].Cells[4].Value = "[m3/kg]";
            PM.Rows[7].Cells[4].ReadOnly = true;
            PM.Rows[8].Cells[4].Value = "[°C]";
            PM.Rows[8].Cells[4].ReadOnly = true;
            PM.Rows[9].Cells[4].Value = "[°C]";
            PM.Rows[9].Cells[4].ReadOnly = true;
            PM.Rows[10].Cells[4].Value = "[KPa]";
            PM.Rows[10].Cells[4].ReadOnly = true;
            PM.Rows[11].Cells[4].Value = "[kPa]";
            PM.Rows[11].Cells[4].ReadOnly = true;
            PM.Rows[12].Cells[4].Value = "[m3/h]";
            PM.Rows[12].Cells[4].ReadOnly = true;
            PM.Rows[13].Cells[4].Value = "[kg/s]";
            PM.Rows[13].Cells[4].ReadOnly = true;


            // Green marks the cells Calculer_M reads: the names in row 0, temperature and relative
            // humidity in rows 3 and 4 of both inlet columns, and the flows in row 12.
            PM.Rows[0].Cells[1].ReadOnly = false;
            PM.Rows[0].Cells[1].Style.BackColor = Color.LightGreen;
            
            // Altitude is shown with no decimals and pressure with two. Calculer_M uses the pabs
            // field itself, not these cells.
            PM.Rows[1].Cells[1].Value = altitude.ToString("f0");
            PM.Rows[2].Cells[1].Value = pabs.ToString("f2");
            PM.Rows[3].Cells[1].ReadOnly = false;
            PM.Rows[3].Cells[1].Style.BackColor = Color.LightGreen;
            PM.Rows[4].Cells[1].ReadOnly = false;
            PM.Rows[4].Cells[1].Style.BackColor = Color.LightGreen;

            PM.Rows[0].Cells[2].ReadOnly = false;
            PM.Rows[0].Cells[2].Style.BackColor = Color.LightGreen;
            PM.Rows[1].Cells[2].Value = altitude.ToString("f0");
            PM.Rows[2].Cells[2].Value = pabs.ToString("f2");
            PM.Rows[3].Cells[2].ReadOnly = false;
            PM.Rows[3].Cells[2].Style.BackColor = Color.LightGreen;
            PM.Rows[4].Cells[2].ReadOnly = false;
            PM.Rows[4].Cells[2].Style.BackColor = Color.LightGreen;

            // resultat melange             
            PM.Rows[0].Cells[3].ReadOnly = false;
            PM.Rows[0].Cells[3].Style.BackColor = Color.LightGreen;

            PM.Rows[1].Cells[3].Value = altitude.ToString("f0");
            PM.Rows[2].Cells[3].Value = pabs.ToString("f2");
            PM.Rows[12].Cells[1].ReadOnly = false;
            PM.Rows[12].Cells[1].Style.BackColor = Color.LightGreen;
            PM.Rows[12].Cells[2].ReadOnly = false;
            PM.Rows[12].Cells[2].Style.BackColor = Color.LightGreen;

        }//MForm_Load

        private void toolStripButtonValidate_Click(object sender, System.EventArgs e)
        {
            // The name tags the curve and the name label on the chart and is the key for Melanges
            // lookups, so it cannot be empty.
            if (ComboBoxM_Nom.Text == "")
                MessageBox.Show("Spécifier le nom du process mélange");
            else
            {

                // A name already in the combo box means a stored mix is redrawn or replaced;
                // otherwise a new mix is created.
                int findString = ComboBoxM_Nom.Items.IndexOf(ComboBoxM_Nom.Text);
                if (findString != -1)
                {
                    //On supprime les element de l histogramme et du tableur

                    int index_melange = myPane.CurveList.IndexOfTag(ComboBoxM_Nom.Text);

                    // No curve carries this name, so the stored mix of this name is drawn as it
                    // is, without recalculation.
                    if (index_melange < 0) //Melange n existe pas on le cree 
                    {

                        // If no stored mix carries the name, Selectionner leaves Melange_index as
                        // it was, and that earlier mix is drawn.
                        Selectionner();
                        Dessiner_M(Melange_index);

                    }
                    else//Melange exiset on supprime et on rajoute
                    {


                        //selectionner le melangeindex
                        Selectionner();

                        // The position found by Selectionner is used, since the combo box keeps
                        // its own order.
                        Melanges.RemoveAt(index); //Supprimer le mélange dans la liste des mélanges

                        // Both lookups return the first item tagged with the name; the curve and
                        // the name label carry the same tag.
                        int Index_point = myPane.CurveList.IndexOfTag(Melange_index.name);
                        int index_text = myPane.GraphObjList.IndexOfTag(Melange_index.name);


                        if (Index_point < 0)
                        {
                            MessageBox.Show("le point demander n'existe pas");
                        }
                        else
                        {
                            myPane.CurveList.RemoveAt(Index_point);

                            if (index_text < 0)
                            {
                                MessageBox.Show("le texte du point demander n'existe pas");
                            }
                            else
                            {
                                // index_text is the name label, the last of the four labels
                                // Dessiner_M adds in a row, so the three point labels sit just
                                // before it. Removing from the highest position down keeps the
                                // lower positions valid: labels at 4, 5, 6, 7 give index_text 7
                                // and removals at 7, 6, 5 and 4.
                                myPane.GraphObjList.RemoveAt(index_text);
                                myPane.GraphObjList.RemoveAt(index_text - 1);
                                myPane.GraphObjList.RemoveAt(index_text - 2);
                                myPane.GraphObjList.RemoveAt(index_text - 3);

                                Psychro.grf.zg1.AxisChange();
                                Psychro.grf.Refresh();

                                // The mix moves to the end of Melanges, so its old index is dropped.
                                index = -1;

                                // The replaced mix is rebuilt from the current grid values, not
                                // from the stored object.
                                Calculer_M(); //Actualisation des données de Mel

                                Melanges.Add(Mel);//Rajouter le melange modifié

                                Dessiner_M(Mel);

                                // Drawing disables the button; only the Calculer button enables it
                                // again.
                                toolStripButtonValidate.Enabled = false;

                            }


                        }

                    }

                }//findstring
                else //Nouveau mélange
                {
                    {
                        // Calculer_M copies ComboBoxM_Nom.Text into the new mix's name, so that
                        // text is the name stored with it.
                        ComboBoxM_Nom.Items.Add(ComboBoxM_Nom.Text);

                        Calculer_M();

                        Melanges.Add(Mel);

                        Dessiner_M(Mel);

                        toolStripButtonValidate.Enabled = false;
                    }
                }//findstring
            }//null

        }//toolStripButtonValidate_Click

        private void Calculer_M()
        {
            PointHR p1 = new PointHR((Convert.ToString(PM.Rows[0].Cells[1].Value)), Convert.ToDouble(PM.Rows[3].Cells[1].Value), Convert.ToDouble(PM.Rows[4].Cells[1].Value), pabs);

            PointHR p2 = new PointHR((Convert.ToString(PM.Rows[0].Cells[2].Value)), Convert.ToDouble(PM.Rows[3].Cells[2].Value), Convert.ToDouble(PM.Rows[4].Cells[2].Value), pabs);

            // Flows are read from row 12 and passed to Melange as they are; afficher then rewrites
            // row 12 as DebitAir × 3600 × specific volume.
            double DebitAir1 =Convert.ToDouble(PM.Rows[12].Cells[1].Value);

            double DebitAir2 = Convert.ToDouble(PM.Rows[12].Cells[2].Value);

            Melange melange = new Melange(p1, p2, DebitAir1, DebitAir2);

            // The mix takes the combo box text as its key name, and the column 3 name for its
            // outlet point.
            melange.name = ComboBoxM_Nom.Text;
            melange.PM.Set_Name(Convert.ToString(PM.Rows[0].Cells[3].Value));

            // Mel is replaced before afficher runs, so right after this call the field matches
            // what the grid shows.
            Mel = melange;

            p1.Set_Name(Convert.ToString(PM.Rows[0].Cells[1].Value));
            p2.Set_Name(Convert.ToString(PM.Rows[0].Cells[2].Value));



            //partie afficher

            afficher(Mel);

        }//fonction calculer

        public void Dessiner_M(Melange Mel)
        {
            // The pane is fetched from the shared chart on each call; this is also what gives the
            // handlers their myPane for lookups.
            myPane=Psychro.grf.zg1.GraphPane;
            myPane.Tag = "MPane";

            PointPairList listM = new PointPairList();


                // Points are plotted with temperature in °C on x and absolute humidity in g/kg on
                // y (x × 1000), joined in the order P1, P2, PM. For t = 20 and x = 0.008, the
                // point is (20, 8).
                listM.Add(Mel.P1.t, Mel.P1.x * 1000);
                   listM.Add(Mel.P2.t, Mel.P2.x * 1000);
            listM.Add(Mel.PM.t, Mel.PM.x * 1000);


                LineItem cd = myPane.AddCurve(" ",listM, Color.Green, SymbolType.Circle);  //point melange abs/temp
            
                    // The curve tag is the mix name, the key the validate and delete handlers use
                    // to find and remove it.
                    cd.Tag = Mel.name;
                
                cd.Line.Width = 2.0F;
                cd.Line.IsAntiAlias = true;
                cd.Symbol.Fill = new Fill(Color.Red);
                cd.Symbol.Size = 4.0F;
                
                // affichier les texte des mélanges
                TextObj txtm = new TextObj(Mel.P1.name, Mel.P1.t, Mel.P1.x * 1000 + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                // Each point label sits 0.4 g/kg above its point, so a point at (20, 8) gets its
                // name at (20, 8.4).
                txtm.ZOrder = ZOrder.G_BehindChartFill;
                txtm.FontSpec.Border.IsVisible = false;
                txtm.FontSpec.Fill.IsVisible = false;
                txtm.FontSpec.Angle = 0;
                txtm.FontSpec.Size = 6;
                
                myPane.GraphObjList.Add(txtm);
                

                TextObj txtm1 = new TextObj(Mel.P2.name, Mel.P2.t, Mel.P2.x * 1000 + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                
                txtm1.ZOrder = ZOrder.G_BehindChartFill;
                txtm1.FontSpec.Border.IsVisible = false;
                txtm1.FontSpec.Fill.IsVisible = false;
                txtm1.FontSpec.Angle = 0;
                txtm1.FontSpec.Size = 6;
                myPane.GraphObjList.Add(txtm1);
                
                TextObj txtm2 = new TextObj(Mel.PM.name, Mel.PM.t, Mel.PM.x * 1000 + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                

                txtm2.ZOrder = ZOrder.G_BehindChartFill;
                txtm2.FontSpec.Border.IsVisible = false;
                txtm2.FontSpec.Fill.IsVisible = false;
                txtm2.FontSpec.Angle = 0;
                txtm2.FontSpec.Size = 6;
                myPane.GraphObjList.Add(txtm2);


                // The name label is placed midway between P1 and PM: P1 at (20, 8) and PM at (25,
                // 10) put it at (22.5, 9). It is added last and is the only tagged label, and the
                // removal code counts back from it to reach the other three.
                TextObj txtm3 = new TextObj(Mel.name, (Mel.P1.t + Mel.PM.t)/2, (Mel.P1.x + Mel.PM.x) * 1000/2, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                txtm3.Tag = Mel.name;

                txtm3.ZOrder = ZOrder.G_BehindChartFill;
                txtm3.FontSpec.Border.IsVisible = false;
                txtm3.FontSpec.Fill.IsVisible = false;
                txtm3.FontSpec.FontColor=Color.White;
                txtm3.FontSpec.Fill = new Fill(Color.Blue);
                txtm3.FontSpec.Angle = 0;
                txtm3.FontSpec.Size = 6;
                myPane.GraphObjList.Add(txtm3);
                // AxisChange rescales the axes to take in the new points before the redraw.
                Psychro.grf.zg1.AxisChange();
                Psychro.grf.zg1.Refresh();


        }//dessiner melange

        private void PM_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

            Calculer_M();

        }

        private void toolStripButtonEffacer_Click_1(object sender, EventArgs e)
        {
            // index only becomes a position through Selectionner or mise_a_jour_table, so a stored
            // mix must first have been matched by name.
            if (index == -1)
            {
                MessageBox.Show("Il faut préalablement sélectionner un mélange");
            }
            else
            {

                // The mix leaves Melanges and the combo box as soon as its chart items are looked
                // up. If the curve or label is not found, no stale index is left behind.
                Melanges.RemoveAt(index);//Supprimer le mélange dans la liste des mélanges

                int Index_point = myPane.CurveList.IndexOfTag(Melange_index.name);
                int index_text = myPane.GraphObjList.IndexOfTag(Melange_index.name);
                ComboBoxM_Nom.Items.Remove(ComboBoxM_Nom.Text);
                index = -1;


                if (Index_point < 0)
                {
                    MessageBox.Show("le point demander n'existe pas");
                }
                else
                {
                    myPane.CurveList.RemoveAt(Index_point);

                    if (index_text < 0)
                    {
                        MessageBox.Show("le texte du point demander n'existe pas");
                    }
                    else
                    {
                        // Same four-label removal as in the validate handler: the name label
                        // first, then the three point labels before it.
                        myPane.GraphObjList.RemoveAt(index_text);
                        myPane.GraphObjList.RemoveAt(index_text-1);
                        myPane.GraphObjList.RemoveAt(index_text-2);
                        myPane.GraphObjList.RemoveAt(index_text-3);

                        Psychro.grf.zg1.AxisChange();
                        Psychro.grf.Refresh();

                        ComboBoxM_Nom.Text = "";

                        // The grid is refreshed from the combo box text only when other names
                        // remain.
                        if (ComboBoxM_Nom.Items.Count > 0)
                        {
                            ComboBoxM_Nom.Focus();
                            mise_a_jour_table();
                        }
                    }

                    
                }

            }//sinon il y a deja des mélanges crees
        
        }//toolStripButtonEffacer_Click_1

        private void mise_a_jour_table()
        {
            // With no names in the combo box, the grid and the selection are left as they are.
            if (ComboBoxM_Nom.Items.Count > 0)
            {
                String source = ComboBoxM_Nom.Text;

                // Every entry is visited, so with repeated names the last match in Melanges wins.
                // When nothing matches, Melange_index and index keep their earlier values.
                foreach (Melange M1 in Melanges)
                {
                    if (M1.name == source)
                    {

                        Melange_index = M1;
                        index = Melanges.IndexOf(M1);

                        // proprietés des fluides : data grid view

                        afficher(Melange_index);

                    }
                }//foreach

            }//count

        }//mise_a_jour_table

        /// <summary>
        /// Same name search as mise_a_jour_table but without refreshing the grid; the validate
        /// handler relies on it to set index before RemoveAt.
        /// </summary>
        private void Selectionner()
        {
            if (ComboBoxM_Nom.Items.Count > 0)
            {
                String source = ComboBoxM_Nom.Text;

                foreach (Melange M1 in Melanges)
                {
                    if (M1.name == source)
                    {

                        Melange_index = M1;
                        index = Melanges.IndexOf(M1);

                    }

                }//foreach
            }//count
        }//selectioner

        private void afficher(Melange Mel)
        {
            // proprietés des fluides : data grid view
            PM.Rows[0].Cells[1].Value = Mel.P1.name;
            // Inlet 1 goes to column 1, inlet 2 to column 2 and the mix to column 3. Humidity
            // ratio x is shown × 1000 in g/kg, and pressures are divided by 1000 into kPa.
            PM.Rows[3].Cells[1].Value = Mel.P1.t.ToString("f1");
            PM.Rows[4].Cells[1].Value = Mel.P1.hr.ToString("f1");
            PM.Rows[5].Cells[1].Value = (Mel.P1.x * 1000).ToString("f2");
            PM.Rows[6].Cells[1].Value = Mel.P1.h.ToString("f2");
            PM.Rows[7].Cells[1].Value = Mel.P1.vs.ToString("f4");
            // Example: pw = 1400 Pa is shown as 1.4000.
            PM.Rows[11].Cells[1].Value = (Mel.P1.pw / 1000).ToString("f4");
            PM.Rows[10].Cells[1].Value = (Mel.P1.pws / 1000).ToString("f4");
            PM.Rows[8].Cells[1].Value = Mel.P1.tr.ToString("f1");
            PM.Rows[9].Cells[1].Value = Mel.P1.th.ToString("f1");


            PM.Rows[0].Cells[2].Value = Mel.P2.name;
            PM.Rows[3].Cells[2].Value = Mel.P2.t.ToString("f1");
            PM.Rows[4].Cells[2].Value = Mel.P2.hr.ToString("f1");
            PM.Rows[5].Cells[2].Value = (Mel.P2.x * 1000).ToString("f2");
            PM.Rows[6].Cells[2].Value = Mel.P2.h.ToString("f2");
            PM.Rows[7].Cells[2].Value = Mel.P2.vs.ToString("f4");
            PM.Rows[11].Cells[2].Value = (Mel.P2.pw / 1000).ToString("f4");
            PM.Rows[10].Cells[2].Value = (Mel.P2.pws / 1000).ToString("f4");
            PM.Rows[8].Cells[2].Value = Mel.P2.tr.ToString("f1");
            PM.Rows[9].Cells[2].Value = Mel.P2.th.ToString("f1");


            // resultat melange             
            PM.Rows[0].Cells[3].Value = Mel.PM.name;
            PM.Rows[3].Cells[3].Value = Mel.PM.t.ToString("f1");
            PM.Rows[4].Cells[3].Value = Mel.PM.hr.ToString("f1");
            PM.Rows[5].Cells[3].Value = (Mel.PM.x * 1000).ToString("f2");
            PM.Rows[6].Cells[3].Value = Mel.PM.h.ToString("f2");
            PM.Rows[7].Cells[3].Value = Mel.PM.vs.ToString("f4");
            PM.Rows[11].Cells[3].Value = (Mel.PM.pw / 1000).ToString("f4");  //Kpa
            PM.Rows[10].Cells[3].Value = (Mel.PM.pws / 1000).ToString("f4");//Kpa
            PM.Rows[8].Cells[3].Value = Mel.PM.tr.ToString("f1");
            PM.Rows[9].Cells[3].Value = Mel.PM.th.ToString("f1");

            // Volume flow in m³/h = mass flow in kg/s × 3600 s/h × specific volume in m³/kg; for
            // example 0.5 × 3600 × 0.85 = 1530.
            PM.Rows[12].Cells[3].Value = (Mel.DebitAirM * 3600 * Mel.PM.vs).ToString("f0"); //m3/h *n *vs
            PM.Rows[12].Cells[1].Value = (Mel.DebitAir1 * 3600 * Mel.P1.vs).ToString("f0");
            PM.Rows[12].Cells[2].Value = (Mel.DebitAir2 * 3600 * Mel.P2.vs).ToString("f0");
            // Row 13 shows the mass flows with two decimals.
            PM.Rows[13].Cells[1].Value = Mel.DebitAir1.ToString("f2");  //kg/s
            PM.Rows[13].Cells[2].Value = Mel.DebitAir2.ToString("f2");
            PM.Rows[13].Cells[3].Value = Mel.DebitAirM.ToString("f2");



        }//afficher


        private void ComboBoxM_Nom_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Picking a name loads the stored mix into the grid and makes it the selection used by
            // the delete handler.
            mise_a_jour_table();

        }//selectedindex_change

        private void toolStripButtonCalculer_Click(object sender, EventArgs e)
        {
            //Activer le button Tracer

            Calculer_M();

            // This is the only place the Tracer button is enabled, and it starts disabled, so
            // drawing is only possible after a computation.
            toolStripButtonValidate.Enabled = true;
        }

        private void PM_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the name cells of the two inlet columns (row 0, columns 1 and 2) open the point
            // picker.
            if ((PM.CurrentCellAddress.X == 1 && PM.CurrentCellAddress.Y == 0) || (PM.CurrentCellAddress.X == 2 && PM.CurrentCellAddress.Y == 0)) // la cellule nom
            {
                Psychro.Pt_Proj.SetAltitude(altitude);
                // ShowDialog blocks until the picker closes, so choisi and P are read only after
                // the user is done.
                Psychro.Pt_Proj.ShowDialog();
                // Values are copied into the table only when the dialog reports a selected point
                // through choisi.
                if (Psychro.Pt_Proj.choisi)
                {
                    Remplissage_point(Psychro.Pt_Proj.P, PM.CurrentCellAddress.X);
                }

            }
           
        }

        private void Remplissage_point(PointHR pt,int i)
        {
            // Values are written as raw numbers, so the column format N4 controls how they
            // display. Row 12 is not touched, so the entered flow stays.
            PM.Rows[0].Cells[i].Value = pt.name;
            PM.Rows[1].Cells[i].Value = altitude;
            PM.Rows[2].Cells[i].Value = pabs;
            PM.Rows[3].Cells[i].Value = pt.t;
            PM.Rows[4].Cells[i].Value = pt.hr;
            PM.Rows[5].Cells[i].Value = pt.x * 1000;
            PM.Rows[6].Cells[i].Value = pt.h;
            PM.Rows[7].Cells[i].Value = pt.vs;
            PM.Rows[8].Cells[i].Value = pt.tr;
            PM.Rows[9].Cells[i].Value = pt.th;
            // Pressures are stored in kPa, matching afficher.
            PM.Rows[11].Cells[i].Value = pt.pw / 1000;
            PM.Rows[10].Cells[i].Value = pt.pws / 1000;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// components is the designer's container; it is released only on an explicit Dispose,
			// not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form disposes its child controls, including the grid and the tool strip.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MForm));
            this.PM = new System.Windows.Forms.DataGridView();
            this.Propertie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.In1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.In2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripM = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCalculer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonValidate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEffacer = new System.Windows.Forms.ToolStripButton();
            this.toolStripNomMelange = new System.Windows.Forms.ToolStripLabel();
            this.ComboBoxM_Nom = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.PM)).BeginInit();
            this.toolStripM.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PM
            // 
            this.PM.AllowUserToAddRows = false;
            this.PM.AllowUserToDeleteRows = false;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PM.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.PM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Propertie,
            this.In1,
            this.In2,
            this.Out,
            this.Unit});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PM.DefaultCellStyle = dataGridViewCellStyle15;
            this.PM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PM.Location = new System.Drawing.Point(0, 0);
            this.PM.Name = "PM";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PM.RowHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.PM.RowHeadersWidth = 4;
            this.PM.Size = new System.Drawing.Size(399, 337);
            this.PM.TabIndex = 1;
            this.PM.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.PM_CellDoubleClick);
            // 
            // Propertie
            // 
            this.Propertie.HeaderText = "Propriété";
            this.Propertie.Name = "Propertie";
            this.Propertie.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // In1
            // 
            dataGridViewCellStyle14.Format = "N4";
            dataGridViewCellStyle14.NullValue = null;
            this.In1.DefaultCellStyle = dataGridViewCellStyle14;
            this.In1.FillWeight = 70F;
            this.In1.HeaderText = "Point 1";
            this.In1.MaxInputLength = 50;
            this.In1.Name = "In1";
            this.In1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.In1.Width = 70;
            // 
            // In2
            // 
            dataGridViewCellStyle17.Format = "N4";
            dataGridViewCellStyle17.NullValue = null;
            this.In2.DefaultCellStyle = dataGridViewCellStyle17;
            this.In2.FillWeight = 70F;
            this.In2.HeaderText = "Point 2";
            this.In2.Name = "In2";
            this.In2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.In2.Width = 70;
            // 
            // Out
            // 
            dataGridViewCellStyle18.Format = "N4";
            dataGridViewCellStyle18.NullValue = null;
            this.Out.DefaultCellStyle = dataGridViewCellStyle18;
            this.Out.FillWeight = 70F;
            this.Out.HeaderText = "Mélange";
            this.Out.Name = "Out";
            this.Out.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Out.Width = 70;
            // 
            // Unit
            // 
            this.Unit.HeaderText = "Unité";
            this.Unit.Name = "Unit";
            this.Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Unit.Width = 45;
            // 
            // toolStripM
            // 
            this.toolStripM.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.toolStripM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCalculer,
            this.toolStripButtonValidate,
            this.toolStripButtonEffacer,
            this.toolStripNomMelange,
            this.ComboBoxM_Nom});
            this.toolStripM.Location = new System.Drawing.Point(0, 0);
            this.toolStripM.Name = "toolStripM";
            this.toolStripM.Size = new System.Drawing.Size(361, 37);
            this.toolStripM.TabIndex = 2;
            this.toolStripM.Text = "toolStrip1";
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
            this.toolStripButtonValidate.Text = "Tracer";
            this.toolStripButtonValidate.Click += new System.EventHandler(this.toolStripButtonValidate_Click);
            // 
            // toolStripButtonEffacer
            // 
            this.toolStripButtonEffacer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEffacer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEffacer.Image")));
            this.toolStripButtonEffacer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEffacer.Name = "toolStripButtonEffacer";
            this.toolStripButtonEffacer.Size = new System.Drawing.Size(34, 34);
            this.toolStripButtonEffacer.Text = "Supprimer";
            this.toolStripButtonEffacer.Click += new System.EventHandler(this.toolStripButtonEffacer_Click_1);
            // 
            // toolStripNomMelange
            // 
            this.toolStripNomMelange.Name = "toolStripNomMelange";
            this.toolStripNomMelange.Size = new System.Drawing.Size(32, 34);
            this.toolStripNomMelange.Text = "Nom:";
            // 
            // ComboBoxM_Nom
            // 
            this.ComboBoxM_Nom.BackColor = System.Drawing.Color.LightGreen;
            this.ComboBoxM_Nom.Name = "ComboBoxM_Nom";
            this.ComboBoxM_Nom.Size = new System.Drawing.Size(121, 37);
            this.ComboBoxM_Nom.SelectedIndexChanged += new System.EventHandler(this.ComboBoxM_Nom_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PM);
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(399, 337);
            this.panel1.TabIndex = 3;
            // 
            // MForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 379);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStripM);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MForm";
            this.Text = "Mélange";
            this.Load += new System.EventHandler(this.MForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PM)).EndInit();
            this.toolStripM.ResumeLayout(false);
            this.toolStripM.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
