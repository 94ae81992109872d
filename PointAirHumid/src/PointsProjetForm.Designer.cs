namespace PointAirHumid
{
    partial class PointsProjetForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointsProjetForm));
            this.PointslistView = new System.Windows.Forms.ListView();
            this.Point = new System.Windows.Forms.ColumnHeader();
            this.T = new System.Windows.Forms.ColumnHeader();
            this.HR = new System.Windows.Forms.ColumnHeader();
            this.Validerbutton = new System.Windows.Forms.Button();
            this.Annulerbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PointslistView
            // 
            this.PointslistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Point,
            this.T,
            this.HR});
            this.PointslistView.Location = new System.Drawing.Point(12, 12);
            this.PointslistView.Name = "PointslistView";
            this.PointslistView.Size = new System.Drawing.Size(189, 206);
            this.PointslistView.TabIndex = 0;
            this.PointslistView.UseCompatibleStateImageBehavior = false;
            this.PointslistView.View = System.Windows.Forms.View.SmallIcon;
            // 
            // Point
            // 
            this.Point.Text = "Nom";
            // 
            // T
            // 
            this.T.Text = "T [°C]";
            // 
            // HR
            // 
            this.HR.Text = "HR [%]";
            // 
            // Validerbutton
            // 
            this.Validerbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Validerbutton.Location = new System.Drawing.Point(12, 224);
            this.Validerbutton.Name = "Validerbutton";
            this.Validerbutton.Size = new System.Drawing.Size(92, 26);
            this.Validerbutton.TabIndex = 1;
            this.Validerbutton.Text = "Valider";
            this.Validerbutton.UseVisualStyleBackColor = true;
            this.Validerbutton.Click += new System.EventHandler(this.Validerbutton_Click);
            // 
            // Annulerbutton
            // 
            this.Annulerbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Annulerbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Annulerbutton.Location = new System.Drawing.Point(109, 224);
            this.Annulerbutton.Name = "Annulerbutton";
            this.Annulerbutton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Annulerbutton.Size = new System.Drawing.Size(92, 26);
            this.Annulerbutton.TabIndex = 2;
            this.Annulerbutton.Text = "Annuler";
            this.Annulerbutton.UseVisualStyleBackColor = true;
            this.Annulerbutton.Click += new System.EventHandler(this.Annulerbutton_Click);
            // 
            // PointsProjetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(213, 262);
            this.Controls.Add(this.Annulerbutton);
            this.Controls.Add(this.Validerbutton);
            this.Controls.Add(this.PointslistView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointsProjetForm";
            this.Text = "Points du projet";
            this.Load += new System.EventHandler(this.PointsProjet_Load);
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.Button Validerbutton;
        public System.Windows.Forms.ListView PointslistView;
        private System.Windows.Forms.ColumnHeader Point;
        private System.Windows.Forms.ColumnHeader T;
        private System.Windows.Forms.ColumnHeader HR;
        private System.Windows.Forms.Button Annulerbutton;

    }
}
