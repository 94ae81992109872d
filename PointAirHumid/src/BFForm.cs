using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using air_humide;
namespace PointAirHumid
{
    public partial class BFForm : Form
    {
        private bool etat = false;
        public BatterieFroide BatF = new BatterieFroide();
        private PointHR Entree = new PointHR();
        public System.Collections.ArrayList Batteries = new System.Collections.ArrayList();
        private BatterieFroide Batterie_index = new BatterieFroide();
        private int index = -1;

         public BFForm()
        {
            InitializeComponent();
            // ajouter les 19 lignes du datagridview
            PBF.Rows.Add();
            // BFForm_Load writes rows 0 to 18 by index, so exactly 19 rows must exist before the
            // form loads.
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();
            PBF.Rows.Add();

        }
         public ZedGraph.GraphPane myPane;
         private double altitude;

         public void SetAltitude(double alt)
         {

             altitude = alt;
         }
         public double pabs;

         private double pression(double altitude)
         {
             // la pression p en [Pa] a l'altitude est calculée suivant la formule barométrique p=p0(1-2.2577e-5 z)^5.2559
             // This is the barometric formula with z in metres. Exp(Log(a)*n) is a^n. For example,
             // z = 1000 gives 101325*(0.97742)^5.2559 ≈ 89875 Pa. The base becomes zero or
             // negative above about 44 300 m, and Log then gives NaN or infinity.
             return (101.325 * 1000) * (Math.Exp(Math.Log(1 - 2.2577 * 0.00001 * altitude) * 5.2559));

         }

         private void BFForm_Load(object sender, EventArgs e)
         {

             // SetAltitude must be called before the form loads. Otherwise altitude is 0 and pabs
             // is 101325 Pa.
             pabs = pression(altitude);

             // remplissage de la combobox des noms des batteries
             foreach (BatterieFroide b in Batteries)
             {
                 {
                     // A name already listed is not added twice to the combobox.
                     int trouv = ComboBoxBF_Nom.Items.IndexOf(b.name);
                     if (trouv == -1)
                     {

                         ComboBoxBF_Nom.Items.Add(b.name);
                     }

                 }

             }

            // Remplissage premiere
             PBF.Rows[0].Cells[0].Value = "Point";
             PBF.Rows[0].Cells[0].ReadOnly = false;
             PBF.Rows[1].Cells[0].Value = "Altitude";
             PBF.Rows[1].Cells[0].ReadOnly = true;
             PBF.Rows[2].Cells[0].Value = "Pression";
             PBF.Rows[2].Cells[0].ReadOnly = true;
             PBF.Rows[3].Cells[0].Value = "Température";
             PBF.Rows[3].Cells[0].ReadOnly = true;
             PBF.Rows[4].Cells[0].Value = "Humidité rel.";
             PBF.Rows[4].Cells[0].ReadOnly = true;
             PBF.Rows[5].Cells[0].Value = "Humidité abs.";
             PBF.Rows[5].Cells[0].ReadOnly = true;
             PBF.Rows[6].Cells[0].Value = "Enthalpie";
             PBF.Rows[6].Cells[0].ReadOnly = true;
             PBF.Rows[7].Cells[0].Value = "Volume spécifique";
             PBF.Rows[7].Cells[0].ReadOnly = true;
             PBF.Rows[8].Cells[0].Value = "T rosée";
             PBF.Rows[8].Cells[0].ReadOnly = true;
             PBF.Rows[9].Cells[0].Value = "T humide";
             PBF.Rows[9].Cells[0].ReadOnly = true;
             PBF.Rows[10].Cells[0].Value = "Pression Sat";
             PBF.Rows[10].Cells[0].ReadOnly = true;
             PBF.Rows[11].Cells[0].Value = "Pression Vap";
             PBF.Rows[11].Cells[0].ReadOnly = true;
             PBF.Rows[0].Cells[4].ReadOnly = true;
             PBF.Rows[1].Cells[4].Value = "[m]";
             PBF.Rows[1].Cells[4].ReadOnly = true;
             PBF.Rows[2].Cells[4].Value = "[Pa]";
             PBF.Rows[2].Cells[4].ReadOnly = true;
             PBF.Rows[3].Cells[4].Value = "[°C]";
             PBF.Rows[3].Cells[4].ReadOnly = true;
             PBF.Rows[4].Cells[4].Value = "[%]";
             PBF.Rows[4].Cells[4].ReadOnly = true;
             PBF.Rows[5].Cells[4].Value = "[g/kg]";
             PBF.Rows[5].Cells[4].ReadOnly = true;
             PBF.Rows[6].Cells[4].Value = "[kJ/kg]";
             PBF.Rows[6].Cells[4].ReadOnly = true;
             PBF.Rows[7].Cells[4].Value = "[m3/kg]";
             PBF.Rows[7].Cells[4].ReadOnly = true;
             PBF.Rows[8].Cells[4].Value = "[°C]";
             PBF.Rows[8].Cells[4].ReadOnly = true;
             PBF.Rows[9].Cells[4].Value = "[°C]";
             PBF.Rows[9].Cells[4].ReadOnly = true;
             PBF.Rows[10].Cells[4].Value = "[KPa]";
             PBF.Rows[10].Cells[4].ReadOnly = true;
             PBF.Rows[11].Cells[4].Value = "[kPa]";
             PBF.Rows[11].Cells[4].ReadOnly = true;
             // deuxieme partie
             PBF.Rows[12].Cells[0].Value = "Batterie Froide";
             PBF.Rows[12].Cells[0].ReadOnly = true;
             PBF.Rows[12].DefaultCellStyle.BackColor = Color.LightSlateGray;
             PBF.Rows[13].Cells[0].Value = "Débit d'air";
             PBF.Rows[13].Cells[0].ReadOnly = true;
             PBF.Rows[14].Cells[0].Value = "Débit massique";
             PBF.Rows[14].Cells[0].ReadOnly = true;
             PBF.Rows[15].Cells[0].Value = "Puissance Totale";
             PBF.Rows[15].Cells[0].ReadOnly = true;
             PBF.Rows[16].Cells[0].Value = "Puissance Sensible";
             PBF.Rows[16].Cells[0].ReadOnly = true;
             PBF.Rows[17].Cells[0].Value = "Efficacité";
             PBF.Rows[17].Cells[0].ReadOnly = true;
             // ouvrir les colonnes PE, PS et ADP et fermer leurs cellules, comme le fait .NET :
             // sous Mono une cellule d'une colonne en lecture seule ne peut pas être ouverte
             PE.ReadOnly = false;
             PS.ReadOnly = false;
             ADP.ReadOnly = false;
             foreach (DataGridViewRow r in PBF.Rows)
             {
                 r.Cells[1].ReadOnly = true;
                 r.Cells[2].ReadOnly = true;
                 r.Cells[3].ReadOnly = true;
             }
             // remplir entree BF
             PBF.Rows[0].Cells[1].ReadOnly = false;
             PBF.Rows[0].Cells[1].Style.BackColor = Color.LightGreen;
             PBF.Rows[1].Cells[1].Value = Convert.ToString(altitude);
             PBF.Rows[2].Cells[1].Value = Convert.ToString(pabs);
             PBF.Rows[3].Cells[1].ReadOnly = false;
             PBF.Rows[3].Cells[1].Style.BackColor = Color.LightGreen;
             PBF.Rows[4].Cells[1].ReadOnly = false;
             PBF.Rows[4].Cells[1].Style.BackColor = Color.LightGreen;
             // remplir sortie BF
             PBF.Rows[0].Cells[2].ReadOnly = false;
             PBF.Rows[0].Cells[2].Style.BackColor = Color.LightGreen;
             PBF.Rows[1].Cells[2].Value = Convert.ToString(altitude);
             PBF.Rows[2].Cells[2].Value = Convert.ToString(pabs);
             PBF.Rows[3].Cells[2].ReadOnly = false;
             PBF.Rows[3].Cells[2].Style.BackColor = Color.LightGreen;
             // remplir ADP
             PBF.Rows[0].Cells[3].ReadOnly = false;
             PBF.Rows[0].Cells[3].Style.BackColor = Color.LightGreen;
             PBF.Rows[1].Cells[3].Value = altitude.ToString("f0");
             PBF.Rows[2].Cells[3].Value = pabs.ToString("f2");
             PBF.Rows[3].Cells[3].ReadOnly = false;
             PBF.Rows[3].Cells[3].Style.BackColor = Color.LightGreen;
             // remplir bf
             PBF.Rows[13].Cells[1].ReadOnly = false;
             PBF.Rows[13].Cells[1].Style.BackColor = Color.LightGreen;
             PBF.Rows[15].Cells[1].ReadOnly = true;
             PBF.Rows[16].Cells[1].ReadOnly = true;
             PBF.Rows[17].Cells[1].ReadOnly = true;
             PBF.Rows[18].Cells[1].ReadOnly = true;
             // remplir les unites de la BF
             PBF.Rows[13].Cells[2].Value = "[m3/h]";
             PBF.Rows[14].Cells[2].Value = "[kg/s]";
             PBF.Rows[15].Cells[2].Value = "[kW]";
             PBF.Rows[16].Cells[2].Value = "[kW]";
             PBF.Rows[17].Cells[2].Value = "[%]";
             ComboBoxBF_Nom.Focus();

         }

         private void toolStripButtonValidate_Click(object sender, EventArgs e)
         {    // il faut spécifier le nom de la BF si non message d'erreur

             if (ComboBoxBF_Nom.Text == "")
             {
                 MessageBox.Show("Spécifier le nom de la batterie froide");
                 return;
             }
             //il faut verifier que la BF saisie existe deja dans la liste des BF que cela sont biens les memes caracteristiques
             // dans ce cas si la BF exite la dessiner
             int trouv = ComboBoxBF_Nom.Items.IndexOf(ComboBoxBF_Nom.Text);
             if (trouv != -1)
             {
                 // la batterie saisie existe bien
                 //si la courbe graphe existe dans le pane il faut la supprimer 
                 int index_graf = myPane.CurveList.IndexOfTag(ComboBoxBF_Nom.Text);

                 if (index_graf < 0)
                 {
                     //on dessine uniquement  cara bf exite dans le combobox mais existe pas sur le graphe
                     Selection();
                     Dessiner_BF(Batterie_index);
                     toolStripButtonValidate.Enabled =false;
                     return;
                 }
                 // ici la batterie existe dans le combobox et la courbe dans le graph donc il faut supprimer le corps de la batterie courbe+texte
                 // remplacer la caracterteistique ancienne par la nouvelle, si elle se calcule
                 if (!Calculer_BF()) return;
                 Selection();
                 // Selection sets Batterie_index to the last entry whose name equals the combobox
                 // text. That is the entry removed here and searched for on the chart below. If no
                 // entry matches, Batterie_index keeps its earlier value.
                 Batteries.Remove(Batterie_index);
                 // Recherche bf dans les courbes
                 int index_n = myPane.CurveList.IndexOfTag(Batterie_index.name);
                 int index_n2 = myPane.GraphObjList.IndexOfTag(Batterie_index.name);
                 if (index_n < 0)
                 {
                     MessageBox.Show("le point demander n'existe pas");
                     return;
                 }

                 // supprimer la BF corps dans le graphe
                 //index-1 index-2 index-3 car on ajoute 4 texte poue les points et le nom de la batterie Batterie_index.name
                 myPane.CurveList.RemoveAt(index_n);

                 if (index_n2 < 0)
                 {

                     MessageBox.Show("le texte du point demander n'existe pas");
                     return;
                 }
                 // on supprime les textes de la bf dans le graphe
                 myPane.GraphObjList.RemoveAt(index_n2);   // efface le nom BF
                 // The four labels Dessiner_BF adds sit next to each other in GraphObjList, entry
                 // point, outlet point, ADP point, then the name. Only the name label carries the
                 // tag, so the three point labels are found by stepping back from it. This holds
                 // only if nothing else was added between them; each RemoveAt also shifts later
                 // items down, so removing from the highest index first keeps the lower indices
                 // valid.
                 myPane.GraphObjList.RemoveAt(index_n2 -1);  // efface etat ADP
                 myPane.GraphObjList.RemoveAt(index_n2 -2);  // efface etat S
                 myPane.GraphObjList.RemoveAt(index_n2 -3);  // efface etat E

                 Psychro.grf.zg1.AxisChange();
                 Psychro.grf.Refresh();
                 
                 // on range la nouvelle batterie
                 index = -1;
                 Batteries.Add(BatF);
                 Dessiner_BF(BatF);
                 toolStripButtonValidate.Enabled = false;
                 
                 
                 



             }
             else
             {  // la batterie n'existe pas dans la Combobox => ajouter à la combobox puis calculer et dessiner la nouvelle batterie
                 //on ajoute le nom de la BF saisi a la combobox, si elle se calcule
                 if (!Calculer_BF()) return;
                 ComboBoxBF_Nom.Items.Add(ComboBoxBF_Nom.Text);
                 Batteries.Add(BatF);
                 Dessiner_BF(BatF);
                 toolStripButtonValidate.Enabled = false;
             }


         }

        private bool Calculer_BF()
        {
            // Entree BF
          if(!etat)
            Entree= new PointHR(Convert.ToString(PBF.Rows[0].Cells[1].Value),Convert.ToDouble(PBF.Rows[3].Cells[1].Value), Convert.ToDouble(PBF.Rows[4].Cells[1].Value), pabs);

            double T_sortie_BF, T_surface_BF, debit_air;
            //Sortie BF Temperature nous permet de calculer le point PS
            T_sortie_BF = Convert.ToDouble(PBF.Rows[3].Cells[2].Value);
            // Temperature de surface de la BF
            T_surface_BF = Convert.ToDouble(PBF.Rows[3].Cells[3].Value);
            // Debit d'air en m3/h
            debit_air = Convert.ToDouble(PBF.Rows[13].Cells[1].Value);

            // le calcul ne peut s'effectuer que si la temperature de surface n'est pas superieure a la temperature de sortie
            if (T_sortie_BF >= T_surface_BF)
            {
                BatterieFroide BF = new BatterieFroide(Entree, T_sortie_BF, T_surface_BF, debit_air);

                BF.name = ComboBoxBF_Nom.Text;

                //recuperer les caracteristiques du point ADP qui est l'intersection de la droite
                //dixEntrée a T en BF avec la courbe de saturation
                BatF = BF;

                // afficher les caracteristique dans le tableau
                BF.PE.Set_Name(Convert.ToString(PBF.Rows[0].Cells[1].Value));
                BF.PS.Set_Name(Convert.ToString(PBF.Rows[0].Cells[2].Value));
                BF.ADP.Set_Name(Convert.ToString(PBF.Rows[0].Cells[3].Value));
              
                afficher(BatF);
                return true;
            }
            else

                MessageBox.Show("la température de surface de la batterie est incohérente");
            return false;
        }

        public void Dessiner_BF(BatterieFroide f)
        {
           // dessiner les etats 
            myPane=Psychro.grf.zg1.GraphPane;
            // myPane is taken from the main chart on every draw. Validate and Effacer use it
            // directly, so before any draw it is null.
            myPane.Tag = "BFPane";
            PointPairList list = new PointPairList();

            // The ADP is drawn only when the inlet humidity ratio is above the ADP's, that is,
            // when the air is dehumidified. Otherwise the line runs from inlet to outlet only.
            if (f.PE.x > f.ADP.x)
            {
                // The chart's y axis is in g/kg, so x, which is in kg/kg, is multiplied by 1000.
                // For example, 0.0105 kg/kg is plotted at 10.5.
                list.Add(f.PE.t, f.PE.x * 1000);
                list.Add(f.PS.t, f.PS.x * 1000);
                list.Add(f.ADP.t, f.ADP.x * 1000);
            }
            else
            {
                list.Add(f.PE.t, f.PE.x * 1000);
                list.Add(f.PS.t, f.PS.x * 1000);
 
 
             }
            //dessiner les courbes de la BF
            
            LineItem curve = myPane.AddCurve(" ", list, Color.Blue, ZedGraph.SymbolType.Circle);
            curve.Tag = f.name;
            curve.Line.Width = 2.0F; curve.Line.IsAntiAlias = true;
            curve.Symbol.Fill = new ZedGraph.Fill(Color.Red); // couleur des points
            curve.Symbol.Size = 4; // dimension des points

            // - text affichant le nom du point PE

            {
                ZedGraph.TextObj text = new ZedGraph.TextObj(f.PE.name,
                    f.PE.t, f.PE.x * 1000 + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                text.ZOrder = ZOrder.B_BehindLegend;
                text.FontSpec.Border.IsVisible = false;
                text.FontSpec.Fill.IsVisible = false;
                text.FontSpec.Angle = 0.0f;
                text.FontSpec.Size = 6.0f;//taille du texte
                // Add the TextObj to the GraphPane
                myPane.GraphObjList.Add(text);
            }
            // - text affichant le nom du point PS

            {
                ZedGraph.TextObj text = new ZedGraph.TextObj(f.PS.name,
                    f.PS.t, f.PS.x * 1000 + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                text.ZOrder = ZOrder.B_BehindLegend;
                text.FontSpec.Border.IsVisible = false;
                text.FontSpec.Fill.IsVisible = false;
                text.FontSpec.Angle = 0.0f;
                text.FontSpec.Size = 6.0f;//taille du texte
                // Add the TextObj to the GraphPane
                myPane.GraphObjList.Add(text);
            }
            // - text affichant le nom du point ADP

            {
                ZedGraph.TextObj text = new ZedGraph.TextObj(f.ADP.name,
                    f.ADP.t, f.ADP.x * 1000 + 0.4, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                text.ZOrder = ZOrder.B_BehindLegend;
                text.FontSpec.Border.IsVisible = false;
                text.FontSpec.Fill.IsVisible = false;
                text.FontSpec.Angle = 0.0f;
                text.FontSpec.Size = 6.0f;//taille du texte
                // Add the TextObj to the GraphPane
                myPane.GraphObjList.Add(text);
            }

            //- text nom batterie
            {
                ZedGraph.TextObj text = new ZedGraph.TextObj(f.name,
                    (f.PE.t + f.PS.t) / 2, (f.PE.x + f.PS.x) * 1000 / 2, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
                // Only this label is tagged with the name. The erase code finds it by tag and
                // reaches the three point labels just before it.
                text.Tag = f.name;               
                text.ZOrder = ZOrder.B_BehindLegend;
                text.FontSpec.Border.IsVisible = false;
                text.FontSpec.Fill.IsVisible = false;
                 text.FontSpec.FontColor = Color.White;
                 text.FontSpec.Fill = new ZedGraph.Fill(Color.Blue);
                text.FontSpec.Angle = 0.0f;
                text.FontSpec.Size = 6.0f;//taille du texte
                // Add the TextObj to the GraphPane
                myPane.GraphObjList.Add(text);
            }

          
            Psychro.grf.zg1.AxisChange();
            Psychro.grf.zg1.Refresh();

        }

        private void toolStripButtonEffacer_Click(object sender, EventArgs e)
        {
            //il faut identifier la batterie à effacer
            //si index est egal -1 ne precisier pas si non effacer
            if (index ==-1 )
            {
              MessageBox.Show("Il faut préalablement sélectionner une batterie");
              return;
            }
           // effacer les caractéristique de la BF
            Batteries.RemoveAt(index);
            

            // Recherche bf dans les courbes
            int index_n = myPane.CurveList.IndexOfTag(Batterie_index.name);
            int index_n2 = myPane.GraphObjList.IndexOfTag(Batterie_index.name);
            // on supprime le nom de la BF dans la ComboBox, même si la courbe manque
            ComboBoxBF_Nom.Items.Remove(ComboBoxBF_Nom.Text);
            index = -1;
            if (index_n < 0)
            {
                MessageBox.Show("le point demander n'existe pas");
                return;
            }

            // supprimer la BF corps dans le graphe
            //index_G-1 index_G-2 index_G-3 car on ajoute 4 texte poue les points et le nom de la batterie Batterie_index.name
            myPane.CurveList.RemoveAt(index_n);

            if (index_n2 < 0)
            {

                MessageBox.Show("le texte du point demander n'existe pas");
                return;
            }
            // on supprime les textes de la bf dans le graphe
            myPane.GraphObjList.RemoveAt(index_n2);   // efface le nom BF
            // The three point labels have no tag and are reached by their position just below the
            // tagged name label. The order, name first then ADP, outlet and entry, keeps each
            // remaining index valid after the one above it is removed.
            myPane.GraphObjList.RemoveAt(index_n2 - 1);  // efface etat ADP
            myPane.GraphObjList.RemoveAt(index_n2 - 2);  // efface etat S
            myPane.GraphObjList.RemoveAt(index_n2 - 3);  // efface etat E

            Psychro.grf.zg1.AxisChange();
            Psychro.grf.Refresh();

            // on Efface le texte du combobox
            ComboBoxBF_Nom.Text = "";

            // on remplit la combobox avec le premier element de la liste BF
            if (ComboBoxBF_Nom.Items.Count > 0)
            {
                ComboBoxBF_Nom.Focus();
                mise_a_jour_table();
            }

            

           
            



        }

        private void mise_a_jour_table()
        {
            // il faut trouver les caractéristique de la Batterie dont le nom est ComboBox_nom.Text

            if (ComboBoxBF_Nom.Items.Count > 0)
            {
                string nom;


                nom = ComboBoxBF_Nom.Text;
                foreach (BatterieFroide b1 in Batteries)
                {
                    if (b1.name == nom)
                    {
                        Batterie_index = b1;
                        // If several batteries share the name, the last match wins, for both the
                        // table shown and index.
                        index = Batteries.IndexOf(b1);
                        // il faut effacer le tableau et remplir avec les caractéristique de Batterie_index
                        afficher(Batterie_index);
                    }

                }
            }

        }

        private void Selection()
        {
            
            if (ComboBoxBF_Nom.Items.Count > 0)
            {
                // il faut trouver les caractéristique de la Batterie dont le nom est ComboBox_nom.Text
                string nom;


                nom = ComboBoxBF_Nom.Text;
                foreach (BatterieFroide b1 in Batteries)
                {
                    if (b1.name == nom)
                    {
                        Batterie_index = b1;
                        index = Batteries.IndexOf(b1);
                        
                    }

                }
            }

        }
        private void afficher(BatterieFroide BF)
        {// PE
            PBF.Rows[0].Cells[1].Value = BF.PE.name;
            PBF.Rows[1].Cells[1].Value = altitude.ToString("f0");
            PBF.Rows[2].Cells[1].Value = BF.PE.p.ToString("f2");
            PBF.Rows[3].Cells[1].Value = BF.PE.t.ToString("f1");
            PBF.Rows[4].Cells[1].Value = BF.PE.hr.ToString("f1");
            PBF.Rows[5].Cells[1].Value = (BF.PE.x * 1000).ToString("f2");
            PBF.Rows[6].Cells[1].Value = (BF.PE.h).ToString("f2");
            PBF.Rows[7].Cells[1].Value = (BF.PE.vs).ToString("f2");
            // Vapour pressures are in Pa and are shown in kPa, matching the units column.
            PBF.Rows[11].Cells[1].Value = (BF.PE.pw /1000).ToString("f4");
            PBF.Rows[10].Cells[1].Value = (BF.PE.pws /1000).ToString("f4");
            PBF.Rows[8].Cells[1].Value = (BF.PE.tr).ToString("f1");
            PBF.Rows[9].Cells[1].Value = (BF.PE.th).ToString("f1");
            // PS
            {
                PBF.Rows[0].Cells[2].Value = BF.PS.name;
                PBF.Rows[1].Cells[2].Value = altitude.ToString("f0");
                PBF.Rows[2].Cells[2].Value = BF.PS.p.ToString("f2");
                PBF.Rows[3].Cells[2].Value = BF.PS.t.ToString("f1");
                PBF.Rows[4].Cells[2].Value = BF.PS.hr.ToString("f1");
                PBF.Rows[5].Cells[2].Value = (BF.PS.x * 1000).ToString("f2");
                PBF.Rows[6].Cells[2].Value = (BF.PS.h).ToString("f2");
                PBF.Rows[7].Cells[2].Value = (BF.PS.vs).ToString("f2");
                PBF.Rows[11].Cells[2].Value = (BF.PS.pw / 1000).ToString("f4");
                PBF.Rows[10].Cells[2].Value = (BF.PS.pws / 1000).ToString("f4");
                PBF.Rows[8].Cells[2].Value = (BF.PS.tr).ToString("f1");
                PBF.Rows[9].Cells[2].Value = (BF.PS.th).ToString("f1");
            }
            // ADP
            {
                PBF.Rows[0].Cells[3].Value = BF.ADP.name;
                PBF.Rows[1].Cells[3].Value = altitude.ToString("f0");
                PBF.Rows[2].Cells[3].Value = BF.ADP.p.ToString("f2");
                PBF.Rows[3].Cells[3].Value = BF.ADP.t.ToString("f1");
                PBF.Rows[4].Cells[3].Value = BF.ADP.hr.ToString("f1");
                PBF.Rows[5].Cells[3].Value =(BF.ADP.x * 1000).ToString("f2");
                PBF.Rows[6].Cells[3].Value =(BF.ADP.h).ToString("f2");
                PBF.Rows[7].Cells[3].Value =(BF.ADP.vs ).ToString("f2");
                PBF.Rows[11].Cells[3].Value = (BF.ADP.pw / 1000).ToString("f4");
                PBF.Rows[10].Cells[3].Value = (BF.ADP.pws / 1000).ToString("f4");
                PBF.Rows[8].Cells[3].Value = (BF.ADP.tr).ToString("f1");
                PBF.Rows[9].Cells[3].Value = (BF.ADP.th).ToString("f1");
            }
            {// resultats BF
                // Efficacite is stored as a fraction and shown as a percentage.
                PBF.Rows[17].Cells[1].Value =(BF.Efficacite * 100).ToString("f1");
                PBF.Rows[16].Cells[1].Value =(BF.Puissance_sensible).ToString("f2");
                PBF.Rows[15].Cells[1].Value =(BF.Puissance_totale).ToString("f2");
                PBF.Rows[13].Cells[1].Value =(BF.DebitAir).ToString("f0");
                // Mass flow in kg/s is the volume flow in m³/h divided by the inlet specific
                // volume and by 3600. For example, 3600 m³/h at 0.9 m³/kg gives 1.11 kg/s.
                PBF.Rows[14].Cells[1].Value =(BF.DebitAir / (BF.PE.vs * 3600)).ToString("f2");
            }

        }

        private void ComboBoxBF_Nom_KeyPress(object sender, KeyPressEventArgs e)
        {
            mise_a_jour_table();
        }

        private void ComboBoxBF_Nom_SelectedIndexChanged(object sender, EventArgs e)
        {
            mise_a_jour_table();
            
        }

        private void toolStripButtonCalculer_Click(object sender, EventArgs e)
        {

            // il faut calculer les nouveaux etats pour la bf choisi dans le combobox et afficher le tout dans le tableau
            Calculer_BF();
            // Validate is enabled after any Calculer click, even when Calculer_BF showed an error
            // and BatF was not updated.
            toolStripButtonValidate.Enabled = true;
        }

        private void Remplissage_point(PointHR  pt,int i)
        {
            PBF.Rows[0].Cells[i].Value = pt.name;
            // Unlike afficher, raw doubles are written here without formatting.
            PBF.Rows[1].Cells[i].Value = altitude;
            PBF.Rows[2].Cells[i].Value = pabs;
            PBF.Rows[3].Cells[i].Value = pt.t;
            PBF.Rows[4].Cells[i].Value = pt.hr;
            PBF.Rows[5].Cells[i].Value = pt.x*1000;
            PBF.Rows[6].Cells[i].Value = pt.h;
            PBF.Rows[7].Cells[i].Value = pt.vs;
            PBF.Rows[8].Cells[i].Value = pt.tr;
            PBF.Rows[9].Cells[i].Value = pt.th;
            PBF.Rows[11].Cells[i].Value = pt.pw/1000;
            PBF.Rows[10].Cells[i].Value = pt.pws/1000;
        }

        private void PBF_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // une température ou une humidité d'entrée saisie remplace le point choisi
            if (e.ColumnIndex == 1 && (e.RowIndex == 3 || e.RowIndex == 4))
                etat = false;
        }

        private void PBF_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            // double click sur le nom du point en colonne 1 ou en colonne 2
            if ((PBF.CurrentCellAddress.X == 1 && PBF.CurrentCellAddress.Y == 0) || (PBF.CurrentCellAddress.X == 2 && PBF.CurrentCellAddress.Y == 0))
            {
                // get and send the altitude to dialog form Pt_proj
                Psychro.Pt_Proj.SetAltitude( altitude);
                Psychro.Pt_Proj.ShowDialog();
                // if  no cancell...
                if (Psychro.Pt_Proj.choisi == true)
                {
                    // Only a point chosen in the inlet column becomes the Entree used by
                    // Calculer_BF, until its temperature or humidity is typed.
                    Remplissage_point(Psychro.Pt_Proj.P,PBF.CurrentCellAddress.X);
                    if (PBF.CurrentCellAddress.X == 1)
                    {
                        Entree = Psychro.Pt_Proj.P;
                        etat = true;
                    }
                }

            }
        }
            
    }
}
