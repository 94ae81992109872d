using System;
using System.Windows.Forms;

namespace PointAirHumid
{
    public partial class PointsProjetForm : Form
    {
        private double altitude;

        public PointsProjetForm()
        {
            InitializeComponent();
        }

        //méthode pour obtenir l'altitude
        public void SetAltitude(double alt)
        {
            altitude = alt;
        }

        //calcul de la pression atmosphérique en fonction de l'altitude
        private double pression(double altitude)
        {
            // At altitude 0 this gives 101325 Pa; at 1000 m, about 89870 Pa.
            return 101325 * Math.Exp((Math.Log(1 - 2.2577e-05 * altitude)) * 5.2559);
        }

        private void PointsProjet_Load(object sender, EventArgs e)
        {
            Psychro.mise_a_jour_points_projet();
            //On initialise la liste
            PointslistView.Items.Clear();
            //On remplit la liste avec tous les points crées par l'utilisateur
            foreach (PointHR P in Psychro.PointsProjet)
            {
                PointslistView.GridLines = true;
                PointslistView.FullRowSelect = true;
                // Details view is needed for the three columns to show.
                PointslistView.View = View.Details;
                ListViewItem item = new ListViewItem(P.name);
                item.SubItems.Add(P.t.ToString("f1"));
                item.SubItems.Add(P.hr.ToString("f1"));
                PointslistView.Items.Add(item);
            }
        }

        //Valider le point
        private void Validerbutton_Click(object sender, EventArgs e)
        {
            try
            {
                // FocusedItem is null when no row has focus; the exception is caught and the
                // dialog closes with choisi false. The index matches PointsProjet because the rows were
                // added in list order.
                int sel = PointslistView.FocusedItem.Index;
                P = (PointHR)Psychro.PointsProjet[sel];
                this.choisi = true;
            }
            catch
            {
                this.choisi = false;
            }
            this.Close();
        }

        /// <summary>
        /// Read P only when choisi is true.
        /// </summary>
        public bool choisi = false;
        public PointHR P = new PointHR();

        private void Annulerbutton_Click(object sender, EventArgs e)
        {
            this.choisi = false;
            this.Close();
        }


    }
}
