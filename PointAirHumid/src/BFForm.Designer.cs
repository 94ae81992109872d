namespace PointAirHumid
{
    partial class BFForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BFForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCalculer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonValidate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEffacer = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelNomBatterie = new System.Windows.Forms.ToolStripLabel();
            this.ComboBoxBF_Nom = new System.Windows.Forms.ToolStripComboBox();
            this.PointsPanel = new System.Windows.Forms.GroupBox();
            this.PBF = new System.Windows.Forms.DataGridView();
            this.Propriétés = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            this.PointsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBF)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCalculer,
            this.toolStripButtonValidate,
            this.toolStripButtonEffacer,
            this.toolStripLabelNomBatterie,
            this.ComboBoxBF_Nom});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(368, 37);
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
            // toolStripLabelNomBatterie
            // 
            this.toolStripLabelNomBatterie.BackColor = System.Drawing.Color.Yellow;
            this.toolStripLabelNomBatterie.Name = "toolStripLabelNomBatterie";
            this.toolStripLabelNomBatterie.Size = new System.Drawing.Size(32, 34);
            this.toolStripLabelNomBatterie.Text = "Nom:";
            // 
            // ComboBoxBF_Nom
            // 
            this.ComboBoxBF_Nom.BackColor = System.Drawing.Color.LightGreen;
            this.ComboBoxBF_Nom.Name = "ComboBoxBF_Nom";
            this.ComboBoxBF_Nom.Size = new System.Drawing.Size(121, 37);
            this.ComboBoxBF_Nom.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBF_Nom_SelectedIndexChanged);
            this.ComboBoxBF_Nom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBoxBF_Nom_KeyPress);
            // 
            // PointsPanel
            // 
            this.PointsPanel.Controls.Add(this.PBF);
            this.PointsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointsPanel.Location = new System.Drawing.Point(0, 37);
            this.PointsPanel.Name = "PointsPanel";
            this.PointsPanel.Size = new System.Drawing.Size(368, 463);
            this.PointsPanel.TabIndex = 1;
            this.PointsPanel.TabStop = false;
            this.PointsPanel.Text = "Points ";
            // 
            // PBF
            // 
            this.PBF.AllowUserToAddRows = false;
            this.PBF.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PBF.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.PBF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PBF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Propriétés,
            this.PE,
            this.PS,
            this.ADP,
            this.Units});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PBF.DefaultCellStyle = dataGridViewCellStyle2;
            this.PBF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PBF.Location = new System.Drawing.Point(3, 16);
            this.PBF.Name = "PBF";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PBF.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.PBF.RowHeadersWidth = 4;
            this.PBF.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.PBF.Size = new System.Drawing.Size(362, 444);
            this.PBF.TabIndex = 0;
            this.PBF.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PBF_MouseDoubleClick);
            this.PBF.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.PBF_CellBeginEdit);
            // 
            // Propriétés
            // 
            this.Propriétés.HeaderText = "Propriété";
            this.Propriétés.Name = "Propriétés";
            this.Propriétés.ReadOnly = true;
            this.Propriétés.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Propriétés.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PE
            // 
            this.PE.HeaderText = "Entree BF";
            this.PE.Name = "PE";
            this.PE.ReadOnly = true;
            this.PE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PE.Width = 70;
            // 
            // PS
            // 
            this.PS.HeaderText = "Sortie BF";
            this.PS.Name = "PS";
            this.PS.ReadOnly = true;
            this.PS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PS.Width = 70;
            // 
            // ADP
            // 
            this.ADP.HeaderText = "ADP";
            this.ADP.Name = "ADP";
            this.ADP.ReadOnly = true;
            this.ADP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ADP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ADP.Width = 70;
            // 
            // Units
            // 
            this.Units.FillWeight = 50F;
            this.Units.HeaderText = "Unités";
            this.Units.Name = "Units";
            this.Units.ReadOnly = true;
            this.Units.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Units.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Units.Width = 45;
            // 
            // BFForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 500);
            this.Controls.Add(this.PointsPanel);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BFForm";
            this.Text = "Batterie Froide ";
            this.Load += new System.EventHandler(this.BFForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.PointsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.GroupBox PointsPanel;
        private System.Windows.Forms.DataGridView PBF;
        private System.Windows.Forms.ToolStripButton toolStripButtonValidate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Propriétés;
        private System.Windows.Forms.DataGridViewTextBoxColumn PE;
        private System.Windows.Forms.DataGridViewTextBoxColumn PS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ADP;
        private System.Windows.Forms.DataGridViewTextBoxColumn Units;
        private System.Windows.Forms.ToolStripButton toolStripButtonEffacer;
        private System.Windows.Forms.ToolStripLabel toolStripLabelNomBatterie;
        private System.Windows.Forms.ToolStripButton toolStripButtonCalculer;
        public System.Windows.Forms.ToolStripComboBox ComboBoxBF_Nom;
    }
}
