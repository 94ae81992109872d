/*
 * Modal dialog that reads a site altitude in metres. On a valid entry it stores the value in alt
 * and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PointAirHumid
{
    /// <summary>
    /// Saisie de l'altitude du site ; Psychro lit alt après la fermeture.
    /// </summary>
    public class AltitudeSetting : Form
    {
        public double alt;
        private Label labelAltitude;
        private TextBox textBoxAltitude;
        private Button Validerbutton;

        public AltitudeSetting()
        {
            InitializeComponent();
        }

        #region Code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            this.labelAltitude = new Label();
            this.textBoxAltitude = new TextBox();
            this.Validerbutton = new Button();
            this.SuspendLayout();
            // 
            // labelAltitude
            // 
            this.labelAltitude.Location = new Point(12, 15);
            this.labelAltitude.Name = "labelAltitude";
            this.labelAltitude.Size = new Size(90, 20);
            this.labelAltitude.Text = "Altitude [m] :";
            // 
            // textBoxAltitude
            // 
            this.textBoxAltitude.BackColor = Color.LightGreen;
            this.textBoxAltitude.Location = new Point(105, 12);
            this.textBoxAltitude.Name = "textBoxAltitude";
            this.textBoxAltitude.Size = new Size(90, 20);
            this.textBoxAltitude.TabIndex = 0;
            this.textBoxAltitude.Text = "0";
            // 
            // Validerbutton
            // 
            this.Validerbutton.FlatStyle = FlatStyle.Flat;
            this.Validerbutton.Location = new Point(105, 42);
            this.Validerbutton.Name = "Validerbutton";
            this.Validerbutton.Size = new Size(90, 26);
            this.Validerbutton.TabIndex = 1;
            this.Validerbutton.Text = "Valider";
            this.Validerbutton.Click += new EventHandler(this.Validerbutton_Click);
            // 
            // AltitudeSetting
            // 
            this.AcceptButton = this.Validerbutton;
            this.ClientSize = new Size(210, 80);
            this.Controls.Add(this.labelAltitude);
            this.Controls.Add(this.textBoxAltitude);
            this.Controls.Add(this.Validerbutton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "AltitudeSetting";
            this.Text = "Altitude du site";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Parsing uses the current culture. Invalid text keeps the dialog open and leaves alt
        /// unchanged, so a caller sees a new value only after OK.
        /// </summary>
        private void Validerbutton_Click(object sender, EventArgs e)
        {
            double valeur;
            if (double.TryParse(textBoxAltitude.Text, out valeur))
            {
                alt = valeur;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                MessageBox.Show("Spécifier l'altitude en mètres");
        }
    }
}
