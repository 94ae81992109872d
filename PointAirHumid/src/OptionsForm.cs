/*
 * Lets the user pick five chart colours from the named colours, preloaded from Psychro's static
 * colour fields. Validate writes them back and saves one name per line to Psychro.ini. It then
 * clears and redraws the chart with the current project objects before closing. Cancel closes
 * without any change.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PointAirHumid
{
    /// <summary>
    /// Couleurs du diagramme, gardées dans Psychro.ini dans l'ordre où Psychro_Load les lit.
    /// </summary>
    public class OptionsForm : Form
    {
        // fond, courbes d'humidité relative, humidité absolue, température, enthalpie
        private ComboBox[] couleurs = new ComboBox[5];
        private Button Validerbutton;
        private Button Annulerbutton;

        public OptionsForm()
        {
            InitializeComponent();
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            string[] libelles = { "Fond", "Humidité relative", "Humidité absolue", "Température", "Enthalpie" };
            this.SuspendLayout();
            for (int i = 0; i < 5; i++)
            {
                Label label = new Label();
                label.Location = new Point(12, 15 + 30 * i);
                label.Size = new Size(110, 20);
                label.Text = libelles[i];
                this.Controls.Add(label);

                // uniquement des couleurs nommées, pour que Color.FromName relise ce qui est enregistré
                couleurs[i] = new ComboBox();
                couleurs[i].DropDownStyle = ComboBoxStyle.DropDownList;
                couleurs[i].Location = new Point(125, 12 + 30 * i);
                couleurs[i].Size = new Size(140, 21);
                foreach (KnownColor k in Enum.GetValues(typeof(KnownColor)))
                {
                    if (!Color.FromKnownColor(k).IsSystemColor) couleurs[i].Items.Add(k.ToString());
                }
                this.Controls.Add(couleurs[i]);
            }
            // 
            // Validerbutton
            // 
            this.Validerbutton = new Button();
            this.Validerbutton.FlatStyle = FlatStyle.Flat;
            this.Validerbutton.Location = new Point(80, 165);
            this.Validerbutton.Size = new Size(90, 26);
            this.Validerbutton.Text = "Valider";
            this.Validerbutton.Click += new EventHandler(this.Validerbutton_Click);
            this.Controls.Add(this.Validerbutton);
            // 
            // Annulerbutton
            // 
            this.Annulerbutton = new Button();
            this.Annulerbutton.FlatStyle = FlatStyle.Flat;
            this.Annulerbutton.Location = new Point(175, 165);
            this.Annulerbutton.Size = new Size(90, 26);
            this.Annulerbutton.Text = "Annuler";
            this.Annulerbutton.Click += new EventHandler(this.Annulerbutton_Click);
            this.Controls.Add(this.Annulerbutton);
            // 
            // OptionsForm
            // 
            this.ClientSize = new Size(280, 205);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "OptionsForm";
            this.Text = "Personnalisé";
            this.Load += new EventHandler(this.OptionsForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            Color[] actuelles = { Psychro.couleur_de_fond, Psychro.couleur_de_hr, Psychro.couleur_de_r, Psychro.couleur_de_t, Psychro.couleur_de_h };
            // Matching is by Color.Name, so a current colour shows as selected only if its name is
            // in the list.
            for (int i = 0; i < 5; i++) couleurs[i].SelectedItem = actuelles[i].Name;
        }

        private void Validerbutton_Click(object sender, EventArgs e)
        {
            Psychro.couleur_de_fond = Color.FromName((string)couleurs[0].SelectedItem);
            Psychro.couleur_de_hr = Color.FromName((string)couleurs[1].SelectedItem);
            Psychro.couleur_de_r = Color.FromName((string)couleurs[2].SelectedItem);
            Psychro.couleur_de_t = Color.FromName((string)couleurs[3].SelectedItem);
            Psychro.couleur_de_h = Color.FromName((string)couleurs[4].SelectedItem);

            // The relative path overwrites Psychro.ini in the current working directory.
            using (StreamWriter sw = new StreamWriter("Psychro.ini"))
            {
                foreach (ComboBox c in couleurs) sw.WriteLine(c.SelectedItem);
            }

            // redessiner le diagramme avec les nouvelles couleurs, puis les objets du projet
            Psychro grf = Psychro.grf;
            // The chart is cleared before the fill changes and redrawn after, and the project
            // objects are added back to the cleared pane last.
            grf.effacer_chart();
            grf.zg1.GraphPane.Chart.Fill = new ZedGraph.Fill(Psychro.couleur_de_fond);
            grf.zg1.GraphPane.Fill = new ZedGraph.Fill(Psychro.couleur_de_fond);
            grf.dessiner();
            grf.afficher_objets_courants();
            grf.zg1.Refresh();
            this.Close();
        }

        private void Annulerbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
