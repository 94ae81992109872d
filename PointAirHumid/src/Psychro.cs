/*
 * Main window of a psychrometric chart tool built on ZedGraph. It draws a temperature versus
 * absolute-humidity grid for a pressure derived from the site altitude. A toolbar opens shared
 * static dialogs where points and air-treatment steps are defined, and projects can be saved,
 * reopened, exported to CSV or copied as an image. The static dialog instances own the project
 * collections, and grf and p are shared with them. Colours must be read before the chart is built,
 * and every altitude change calls set_p before dessiner, because the grid curves are computed from
 * p.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using air_humide;

namespace PointAirHumid
{
    public partial class Psychro : System.Windows.Forms.Form
    {
        /// <summary>
        /// One instance of each dialog is created when the type initializes and is reused for the
        /// whole session. The project data therefore lives in their collections (pt.Points,
        /// BCForm.Batteries, MForm.Melanges and so on), and that data survives closing and
        /// reopening a dialog.
        /// </summary>
        public static PointForm pt = new PointForm();
        /// <summary>
        /// Each handler here that shows one of the static dialogs or calls one of their drawing
        /// methods assigns this field first, so it holds the main window at those moments.
        /// </summary>
        public static Psychro grf = null;//pour effacer le graphique des autres forms
        public static BFForm BFForm = new BFForm();
        public static BCForm BCForm = new BCForm();
        public static MForm MForm = new MForm();
        public static HForm HForm = new HForm();
        public static LForm LForm = new LForm();
        /// <summary>
        /// Flat list of every point in the project, rebuilt from the dialogs' collections by
        /// mise_a_jour_points_projet.
        /// </summary>
        public static ArrayList PointsProjet = new ArrayList();
        public static PointsProjetForm Pt_Proj = new PointsProjetForm();
        public static CTAForm CTAForm = new CTAForm();
        public static OptionsForm OptionForm = new OptionsForm();

        /// <summary>
        /// Default chart colours, replaced in Psychro_Load by the names read from Psychro.ini.
        /// </summary>
        public static Color couleur_de_fond = Color.White;
        public static Color couleur_de_t = Color.LightBlue;
        public static Color couleur_de_r = Color.Blue;
        public static Color couleur_de_hr = Color.Red;
        public static Color couleur_de_h = Color.LightSeaGreen;


        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Pressure in Pa used for every grid computation in dessiner. The initial value equals
        /// pression(0), so the first drawing matches the altitude label's initial "0" before set_p
        /// has ever run.
        /// </summary>
        public double p = 101325.0;// pression atmosphérique à zédro mètre

        private string titre0 = "PSYCHRO: ";
        /// <summary>
        /// Counters reset to zero by the altitude change and by effacer_tout.
        /// </summary>
        public int CompteurPoint = 0;
        public int CompteurBF = 0;
        public int CompteurBC = 0;
        public int CompteurM = 0;
        public PointHR[] Points = new PointHR[50];

        // Est-ce que le point est en déplacement ?
        private bool isDragPoint = false;
        // La courbe sur laquelle le point est ajouté
        CurveItem dragCurve;
        // Le texte sur lequel le point est ajouté
        private object dragText;
        // La position de l'objet dans la collection GraphObjList
        int dragIndex;
        // Conserver les coordonnées initiales de la souris
        private PointF startPt;
        // Les coordonnées initiales du TextObj
        private Double startX;
        /// <summary>
        /// startX and startY get the axis coordinates of the mouse at the start of a text drag, and
        /// startPt gets its pixel position.
        /// </summary>
        private Double startY;
        // Un objet PointPair ou TextObj capturé dans la position d'origine
        // Sauvegarde this object pendant un déplacement de souris,
        // pour pouvoir le restorer s'il est deplacé en dehors de la zone du graphe.
        private object startPair;

        private BatterieFroide[] BFs = new BatterieFroide[10];


        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonPoint;
        private ToolStrip toolStrip2;
        private ToolStripButton SaveButton;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton OpenButton;
        private OpenFileDialog openFileDialog1;
        private ToolStripButton toolStripButtonAltitude;
        private ToolStripLabel toolStripAltitudeUnit;
        private ToolStripLabel toolStripLabelAltitude;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonBF;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonEffacerGraph;
        private ToolStripButton toolStripButtonBC;
        private ToolStripButton toolStripButtonLaveur;
        private ToolStripButton toolStripButtonHumidificateurVapeur;
        private ToolStripButton toolStripButtonMelange;
        public ZedGraphControl zg1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton CopyButton;
        private ToolStripButton ZoomButton;
        private ToolStripButton SaveImageButton;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusXY;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripButton SaveToExcelButton;
        private ToolStripButton CTAtoolStripButton;
        private ToolStripButton toolStripButtonOption;
        private ToolStripButton toolStripButtonAide;

        public Psychro()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");

            InitializeComponent();
        }
        public void set_p()
        {
            // The label text is the only store of the altitude; it is parsed with the thread
            // culture set in the constructor, so a value such as "350.5" parses as 350.5 m.
            p = pression(System.Convert.ToDouble(toolStripLabelAltitude.Text));
        }
        /// <summary>
        /// Barometric formula 101325 × (1 − 2.25577e-5 × altitude)^5.2559, computed as exp(5.2559 ×
        /// ln(...)). Example: 1000 m gives 1 − 0.0225577 = 0.97744, ln = −0.022816, × 5.2559 =
        /// −0.11992, exp = 0.88699, about 89 875 Pa. At 0 m the result is exactly 101325 Pa.
        /// Altitudes at or above about 44 293 m make the logarithm's argument zero or negative,
        /// giving 0 or NaN.
        /// </summary>
        public double pression(double altitude)
        {
            return 101325.0* Math.Exp(Math.Log(1 - 0.0000225770 * altitude)*5.2559);
        }

        

        /// <summary>
        /// Standard designer disposal; components is only disposed when it was created.
        /// </summary>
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
        /// Passes the current altitude to the point dialog before showing it modally. The altitude
        /// is parsed again from the label text on every click, so the label must always hold a
        /// number.
        /// </summary>
        private void toolStripButtonPoint_Click(object sender, System.EventArgs e)
        {
            grf = this;
            pt.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            pt.ShowDialog();
        }



        /// <summary>
        /// Designer-built layout: a vertical tool strip on the left for process tools, a horizontal
        /// strip for file, altitude and view actions, the chart filling the rest, and a status bar
        /// showing cursor coordinates. Only the click, zoom and mouse-move handlers are wired here;
        /// the other chart mouse handlers are added in Psychro_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Psychro));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMelange = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBC = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBF = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLaveur = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHumidificateurVapeur = new System.Windows.Forms.ToolStripButton();
            this.CTAtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.OpenButton = new System.Windows.Forms.ToolStripButton();
            this.SaveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripAltitudeUnit = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelAltitude = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAltitude = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonEffacerGraph = new System.Windows.Forms.ToolStripButton();
            this.SaveToExcelButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.CopyButton = new System.Windows.Forms.ToolStripButton();
            this.ZoomButton = new System.Windows.Forms.ToolStripButton();
            this.SaveImageButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOption = new System.Windows.Forms.ToolStripButton();
            this.zg1 = new ZedGraph.ZedGraphControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusXY = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripButtonAide = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowDrop = true;
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(35, 35);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPoint,
            this.toolStripButtonMelange,
            this.toolStripButtonBC,
            this.toolStripButtonBF,
            this.toolStripButtonLaveur,
            this.toolStripButtonHumidificateurVapeur,
            this.CTAtoolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(40, 715);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonPoint
            // 
            this.toolStripButtonPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPoint.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPoint.Image")));
            this.toolStripButtonPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPoint.Name = "toolStripButtonPoint";
            this.toolStripButtonPoint.Size = new System.Drawing.Size(37, 39);
            this.toolStripButtonPoint.Text = "Point";
            this.toolStripButtonPoint.Click += new System.EventHandler(this.toolStripButtonPoint_Click);
            // 
            // toolStripButtonMelange
            // 
            this.toolStripButtonMelange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMelange.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMelange.Image")));
            this.toolStripButtonMelange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMelange.Name = "toolStripButtonMelange";
            this.toolStripButtonMelange.Size = new System.Drawing.Size(37, 39);
            this.toolStripButtonMelange.Text = "Mélange";
            this.toolStripButtonMelange.Click += new System.EventHandler(this.toolStripButtonMelange_Click);
            // 
            // toolStripButtonBC
            // 
            this.toolStripButtonBC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBC.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBC.Image")));
            this.toolStripButtonBC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBC.Name = "toolStripButtonBC";
            this.toolStripButtonBC.Size = new System.Drawing.Size(37, 39);
            this.toolStripButtonBC.Text = "Batterie Chaude";
            this.toolStripButtonBC.Click += new System.EventHandler(this.toolStripButtonBC_Click);
            // 
            // toolStripButtonBF
            // 
            this.toolStripButtonBF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBF.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBF.Image")));
            this.toolStripButtonBF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBF.Name = "toolStripButtonBF";
            this.toolStripButtonBF.Size = new System.Drawing.Size(37, 39);
            this.toolStripButtonBF.Text = "BF";
            this.toolStripButtonBF.Click += new System.EventHandler(this.toolStripButtonBF_Click);
            // 
            // toolStripButtonLaveur
            // 
            this.toolStripButtonLaveur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLaveur.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLaveur.Image")));
            this.toolStripButtonLaveur.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLaveur.Name = "toolStripButtonLaveur";
            this.toolStripButtonLaveur.Size = new System.Drawing.Size(37, 39);
            this.toolStripButtonLaveur.Text = "Laveur d\'Air";
            this.toolStripButtonLaveur.Click += new System.EventHandler(this.toolStripButtonLaveur_Click);
            // 
            // toolStripButtonHumidificateurVapeur
            // 
            this.toolStripButtonHumidificateurVapeur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHumidificateurVapeur.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHumidificateurVapeur.Image")));
            this.toolStripButtonHumidificateurVapeur.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHumidificateurVapeur.Name = "toolStripButtonHumidificateurVapeur";
            this.toolStripButtonHumidificateurVapeur.Size = new System.Drawing.Size(37, 39);
            this.toolStripButtonHumidificateurVapeur.Text = "Humidificateur Vapeur";
            this.toolStripButtonHumidificateurVapeur.Click += new System.EventHandler(this.toolStripButtonHumidificateurVapeur_Click);
            // 
            // CTAtoolStripButton
            // 
            this.CTAtoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CTAtoolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CTAtoolStripButton.Image")));
            this.CTAtoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CTAtoolStripButton.Name = "CTAtoolStripButton";
            this.CTAtoolStripButton.Size = new System.Drawing.Size(37, 39);
            this.CTAtoolStripButton.Text = "CTA";
            this.CTAtoolStripButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.CTAtoolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CTAtoolStripButton.Click += new System.EventHandler(this.CTAtoolStripButton_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.AllowDrop = true;
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(35, 35);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenButton,
            this.SaveButton,
            this.toolStripAltitudeUnit,
            this.toolStripLabelAltitude,
            this.toolStripSeparator1,
            this.toolStripButtonAltitude,
            this.toolStripSeparator2,
            this.toolStripButtonEffacerGraph,
            this.SaveToExcelButton,
            this.toolStripSeparator3,
            this.CopyButton,
            this.ZoomButton,
            this.SaveImageButton,
            this.toolStripButtonOption,
            this.toolStripButtonAide});
            this.toolStrip2.Location = new System.Drawing.Point(40, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(904, 42);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // OpenButton
            // 
            this.OpenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenButton.Image")));
            this.OpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(39, 39);
            this.OpenButton.Text = "Ouvrir";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveButton.Image")));
            this.SaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(39, 39);
            this.SaveButton.Text = "Enregistrer";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // toolStripAltitudeUnit
            // 
            this.toolStripAltitudeUnit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripAltitudeUnit.Name = "toolStripAltitudeUnit";
            this.toolStripAltitudeUnit.Size = new System.Drawing.Size(40, 39);
            this.toolStripAltitudeUnit.Text = "mètres";
            // 
            // toolStripLabelAltitude
            // 
            this.toolStripLabelAltitude.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelAltitude.Name = "toolStripLabelAltitude";
            this.toolStripLabelAltitude.Size = new System.Drawing.Size(13, 39);
            this.toolStripLabelAltitude.Text = "0";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 42);
            // 
            // toolStripButtonAltitude
            // 
            this.toolStripButtonAltitude.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonAltitude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAltitude.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAltitude.Image")));
            this.toolStripButtonAltitude.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAltitude.Name = "toolStripButtonAltitude";
            this.toolStripButtonAltitude.Size = new System.Drawing.Size(83, 39);
            this.toolStripButtonAltitude.Text = "Altitude du site";
            this.toolStripButtonAltitude.Click += new System.EventHandler(this.toolStripButtonAltitude_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 42);
            // 
            // toolStripButtonEffacerGraph
            // 
            this.toolStripButtonEffacerGraph.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonEffacerGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEffacerGraph.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEffacerGraph.Image")));
            this.toolStripButtonEffacerGraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEffacerGraph.Name = "toolStripButtonEffacerGraph";
            this.toolStripButtonEffacerGraph.Size = new System.Drawing.Size(108, 39);
            this.toolStripButtonEffacerGraph.Text = "Effacer le graphique";
            this.toolStripButtonEffacerGraph.Click += new System.EventHandler(this.toolStripButtonEffacerGraph_Click);
            // 
            // SaveToExcelButton
            // 
            this.SaveToExcelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveToExcelButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveToExcelButton.Image")));
            this.SaveToExcelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToExcelButton.Name = "SaveToExcelButton";
            this.SaveToExcelButton.Size = new System.Drawing.Size(39, 39);
            this.SaveToExcelButton.Text = "Exporter vers Excel";
            this.SaveToExcelButton.Click += new System.EventHandler(this.SaveToExcelButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
            // 
            // CopyButton
            // 
            this.CopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CopyButton.Image = ((System.Drawing.Image)(resources.GetObject("CopyButton.Image")));
            this.CopyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(42, 39);
            this.CopyButton.Text = "Copier";
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // ZoomButton
            // 
            this.ZoomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ZoomButton.Image = ((System.Drawing.Image)(resources.GetObject("ZoomButton.Image")));
            this.ZoomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomButton.Name = "ZoomButton";
            this.ZoomButton.Size = new System.Drawing.Size(69, 39);
            this.ZoomButton.Text = "Zoom 100%";
            this.ZoomButton.Click += new System.EventHandler(this.ZoomButton_Click);
            // 
            // SaveImageButton
            // 
            this.SaveImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SaveImageButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveImageButton.Image")));
            this.SaveImageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveImageButton.Name = "SaveImageButton";
            this.SaveImageButton.Size = new System.Drawing.Size(97, 39);
            this.SaveImageButton.Text = "Enregistrer Image";
            this.SaveImageButton.Click += new System.EventHandler(this.SaveImageButton_Click);
            // 
            // toolStripButtonOption
            // 
            this.toolStripButtonOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOption.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOption.Image")));
            this.toolStripButtonOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOption.Name = "toolStripButtonOption";
            this.toolStripButtonOption.Size = new System.Drawing.Size(71, 39);
            this.toolStripButtonOption.Text = "Personnalisé";
            this.toolStripButtonOption.Click += new System.EventHandler(this.toolStripButtonOption_Click);
            // 
            // zg1
            // 
            this.zg1.BackColor = System.Drawing.SystemColors.Control;
            this.zg1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zg1.Location = new System.Drawing.Point(40, 42);
            this.zg1.Name = "zg1";
            this.zg1.ScrollMaxX = 0D;
            this.zg1.ScrollMaxY = 0D;
            this.zg1.ScrollMaxY2 = 0D;
            this.zg1.ScrollMinX = 0D;
            this.zg1.ScrollMinY = 0D;
            this.zg1.ScrollMinY2 = 0D;
            this.zg1.Size = new System.Drawing.Size(904, 651);
            this.zg1.TabIndex = 3;
            this.zg1.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zg1_ZoomEvent);
            this.zg1.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zg1_MouseMoveEvent_1);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusXY});
            this.statusStrip1.Location = new System.Drawing.Point(40, 693);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(904, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(38, 17);
            this.toolStripStatusLabel1.Text = "Point :";
            // 
            // toolStripStatusXY
            // 
            this.toolStripStatusXY.Name = "toolStripStatusXY";
            this.toolStripStatusXY.Size = new System.Drawing.Size(19, 17);
            this.toolStripStatusXY.Text = "XY";
            // 
            // toolStripButtonAide
            // 
            this.toolStripButtonAide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonAide.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAide.Image")));
            this.toolStripButtonAide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAide.Name = "toolStripButtonAide";
            this.toolStripButtonAide.Size = new System.Drawing.Size(32, 39);
            this.toolStripButtonAide.Text = "Aide";
            this.toolStripButtonAide.Click += new System.EventHandler(this.toolStripButtonAide_Click);
            // 
            // Psychro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 715);
            this.Controls.Add(this.zg1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Psychro";
            this.Text = "Psychro";
            this.Load += new System.EventHandler(this.Psychro_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// The colours must be loaded before CreateGraph and dessiner run, because both read the
        /// static colour fields.
        /// </summary>
        private void Psychro_Load(object sender, System.EventArgs e)
        {
            // Psychro.ini is opened relative to the working directory. StreamReader throws if the
            // file is absent, and nothing here catches it.
            using (StreamReader sr = new StreamReader("Psychro.ini"))
            {
                // Five lines are read in a fixed order: background, relative-humidity curves,
                // horizontal humidity lines, vertical temperature lines, enthalpy lines. A name
                // that is not a known colour yields a colour whose ARGB value is 0.
                couleur_de_fond = Color.FromName(sr.ReadLine());
                couleur_de_hr = Color.FromName(sr.ReadLine());
                couleur_de_r = Color.FromName(sr.ReadLine());
                couleur_de_t = Color.FromName(sr.ReadLine());
                couleur_de_h = Color.FromName(sr.ReadLine());
                sr.Close();
            }

            // Title shown before any project has been saved or opened.
            this.Text = titre0 + ":  *.psy";

            //Creer le chart vide
            CreateGraph(this.zg1);

            // These handlers are added after the designer's MouseMoveEvent handler, so two move
            // handlers run for each mouse move: the coordinate display first, then the hover and
            // drag logic.
            zg1.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(zg1_MouseDownEvent);
            zg1.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(zg1_MouseUpEvent);
            zg1.MouseMoveEvent += new ZedGraphControl.ZedMouseEventHandler(zg1_MouseMoveEvent);
            // Disabling ZedGraph's built-in context menu leaves the right button free of its
            // default menu.
            zg1.ContextMenuStrip.Enabled = false;

            // Draws the grid at the initial p, which is the sea-level value.
            dessiner();
        }



        /// <summary>
        /// Sets the pane's fixed appearance: hidden title and legend, axis titles, grids, and an
        /// initial view of −5 to 45 °C by 0 to 20 g/kg. ZoomButton_Click restores these same
        /// limits, so both places must change together.
        /// </summary>
        void CreateGraph(ZedGraphControl zgc)
        {
            // Ne pas afficher le titre
            GraphPane myPane = zg1.GraphPane;

            myPane.Title.IsVisible = false;

            //diagramme g=f(t°)

            //titre des axes
            myPane.XAxis.Title.Text = "Température, [°C]";
            myPane.XAxis.Title.FontSpec.Size = 7;

            myPane.YAxis.Title.Text = "Humidité absolue [g/kg]";
            myPane.YAxis.Title.FontSpec.Size = 7;

            //quadrillage
            myPane.XAxis.MajorGrid.IsVisible = true;
            // Draws the Y tick marks on the opposite side of the chart as well.
            myPane.YAxis.MajorTic.IsOpposite = true;
            myPane.YAxis.MinorTic.IsOpposite = true;
            myPane.YAxis.MajorGrid.IsVisible = true;

            // Places the Y scale labels inside the chart area.
            myPane.YAxis.Scale.Align = AlignP.Inside;

            myPane.YAxis.Scale.Min = 0.0f;
            myPane.XAxis.Scale.Min = -5.0f;
            myPane.YAxis.Scale.Max = 20.0f;
            myPane.XAxis.Scale.Max = 45.0f;
            myPane.XAxis.Scale.FontSpec.Size = 7f;
            myPane.YAxis.Scale.FontSpec.Size = 7f;

            //Ne pas afficher la légende
            myPane.Legend.IsVisible = false;


            // Remplir le fond avec une couleur unie
            myPane.Chart.Fill = new Fill(couleur_de_fond);
            // Both the chart rectangle and the surrounding pane take the background colour loaded
            // from the ini file.
            myPane.Fill = new Fill(couleur_de_fond);

            // AxisChange recomputes the scale layout after the settings above.
            zgc.AxisChange();

        }
        //Redimensionner la fenetre
        private void SetSize()
        {
            // Places the chart beside the left tool strip and leaves a 400-pixel band on the
            // right.
            zg1.Location = new System.Drawing.Point(40, 40);
            zg1.Size = new System.Drawing.Size(this.ClientRectangle.Width - 400, this.ClientRectangle.Height - 60);
        }

        /// <summary>
        /// Adds the whole grid to the pane for the current p. Iso-enthalpy segments, vertical
        /// temperature lines, horizontal humidity lines and relative-humidity curves are added
        /// first, then their text labels. It never clears the pane, so callers clear CurveList and
        /// GraphObjList before calling it again, as the open, altitude and clear handlers do.
        /// </summary>
        public void dessiner()// dessiner le reseau g=f(t°)
        {
            PointPairList ph0 = new PointPairList();
            PointPairList ph10 = new PointPairList();
            PointPairList ph20 = new PointPairList();
            PointPairList ph30 = new PointPairList();
            PointPairList ph40 = new PointPairList();
            PointPairList ph50 = new PointPairList();
            PointPairList ph60 = new PointPairList();
            PointPairList ph70 = new PointPairList();
            PointPairList ph80 = new PointPairList();
            PointPairList ph90 = new PointPairList();
            PointPairList ph100 = new PointPairList();
            PointPairList ph0_k = new PointPairList();
            PointPairList ph0_k1 = new PointPairList();
            PointPairList ph0_k2 = new PointPairList();
            PointPairList ph0_k3 = new PointPairList();
            PointPairList ph0_k4 = new PointPairList();
            PointPairList ph0_k5 = new PointPairList();
            PointPairList ph0_k6 = new PointPairList();
            PointPairList ph0_k7 = new PointPairList();
            PointPairList ph0_k8 = new PointPairList();
            PointPairList ph0_k9 = new PointPairList();
            PointPairList ph0_k10 = new PointPairList();
            // All grid values come from this AirHumide instance, evaluated at the pressure p.
            AirHumide Air = new AirHumide();

            // Each iso-enthalpy line is a two-point segment. Both ends come from Air.temp with the
            // same first argument (here −10) and a second argument of 100, then 0. Y is w_fct_h_t
            // × 1000, which puts it on the g/kg scale of the Y axis title. The first point, index
            // 0, later anchors the "-10 kJ/kg" label.
            ph0_k.Add(Air.temp(-10, 100, p), Air.w_fct_h_t(-10, Air.temp(-10, 100, p)) * 1000);
            ph0_k.Add(Air.temp(-10, 000, p), Air.w_fct_h_t(-10, Air.temp(-10, 000, p)) * 1000);
            ph0_k1.Add(Air.temp(0, 100, p), Air.w_fct_h_t(0, Air.temp(0, 100, p)) * 1000);
            ph0_k1.Add(Air.temp(0, 000, p), Air.w_fct_h_t(0, Air.temp(0, 000, p)) * 1000);
            ph0_k2.Add(Air.temp(10, 100, p), Air.w_fct_h_t(10, Air.temp(10, 100, p)) * 1000);
            ph0_k2.Add(Air.temp(10, 000, p), Air.w_fct_h_t(10, Air.temp(10, 000, p)) * 1000);
            ph0_k3.Add(Air.temp(20, 100, p), Air.w_fct_h_t(20, Air.temp(20, 100, p)) * 1000);
            ph0_k3.Add(Air.temp(20, 000, p), Air.w_fct_h_t(20, Air.temp(20, 000, p)) * 1000);
            ph0_k4.Add(Air.temp(30, 100, p), Air.w_fct_h_t(30, Air.temp(30, 100, p)) * 1000);
            ph0_k4.Add(Air.temp(30, 000, p), Air.w_fct_h_t(30, Air.temp(30, 000, p)) * 1000);
            ph0_k5.Add(Air.temp(40, 100, p), Air.w_fct_h_t(40, Air.temp(40, 100, p)) * 1000);
            ph0_k5.Add(Air.temp(40, 000, p), Air.w_fct_h_t(40, Air.temp(40, 000, p)) * 1000);
            ph0_k6.Add(Air.temp(50, 100, p), Air.w_fct_h_t(50, Air.temp(50, 100, p)) * 1000);
            ph0_k6.Add(Air.temp(50, 000, p), Air.w_fct_h_t(50, Air.temp(50, 000, p)) * 1000);
            ph0_k7.Add(Air.temp(60, 100, p), Air.w_fct_h_t(60, Air.temp(60, 100, p)) * 1000);
            ph0_k7.Add(Air.temp(60, 000, p), Air.w_fct_h_t(60, Air.temp(60, 000, p)) * 1000);
            ph0_k8.Add(Air.temp(70, 100, p), Air.w_fct_h_t(70, Air.temp(70, 100, p)) * 1000);
            ph0_k8.Add(Air.temp(70, 000, p), Air.w_fct_h_t(70, Air.temp(70, 000, p)) * 1000);
            ph0_k9.Add(Air.temp(80, 100, p), Air.w_fct_h_t(80, Air.temp(80, 100, p)) * 1000);
            ph0_k9.Add(Air.temp(80, 000, p), Air.w_fct_h_t(80, Air.temp(80, 000, p)) * 1000);
            ph0_k10.Add(Air.temp(90, 100, p), Air.w_fct_h_t(90, Air.temp(90, 100, p)) * 1000);
            ph0_k10.Add(Air.temp(90, 000, p), Air.w_fct_h_t(90, Air.temp(90, 000, p)) * 1000);
            // The same pattern continues up to a first argument of 110; each list pairs with the
            // label of the same value below.
            PointPairList ph0_k11 = new PointPairList();
            ph0_k11.Add(Air.temp(100, 100, p), Air.w_fct_h_t(100, Air.temp(100, 100, p)) * 1000);
            ph0_k11.Add(Air.temp(100, 000, p), Air.w_fct_h_t(100, Air.temp(100, 000, p)) * 1000);
            
            PointPairList ph0_k12 = new PointPairList();
            ph0_k12.Add(Air.temp(110, 100, p), Air.w_fct_h_t(110, Air.temp(110, 100, p)) * 1000);
            ph0_k12.Add(Air.temp(110, 000, p), Air.w_fct_h_t(110, Air.temp(110, 000, p)) * 1000);

            
            // Samples every integer temperature from −25 to 70 °C, which is 96 points per curve,
            // for the eleven relative-humidity curves from 0 to 100 % in steps of 10. The index of
            // a point is t + 25, so index 60 is 35 °C; the percentage labels below use that index.
            for (int t = -25; t <= 70; t = t + 1)
            {
                // Air.w returns a ratio that is scaled by 1000 to match the g/kg axis.
                double w = Air.w(t, 000, p) * 1000;
                ph0.Add(t, w);
                w = Air.w(t, 010, p) * 1000;
                ph10.Add(t, w);
                w = Air.w(t, 020, p) * 1000;
                ph20.Add(t, w);
                w = Air.w(t, 030, p) * 1000;
                ph30.Add(t, w);
                w = Air.w(t, 040, p) * 1000;
                ph40.Add(t, w);
                w = Air.w(t, 050, p) * 1000;
                ph50.Add(t, w);
                w = Air.w(t, 060, p) * 1000;
                ph60.Add(t, w);
                w = Air.w(t, 070, p) * 1000;
                ph70.Add(t, w);
                w = Air.w(t, 080, p) * 1000;
                ph80.Add(t, w);
                w = Air.w(t, 090, p) * 1000;
                ph90.Add(t, w);
                w = Air.w(t, 100, p) * 1000;
                ph100.Add(t, w);
            }


            LineItem myCurve = zg1.GraphPane.CurveList["diagrame"] as LineItem;
            
            // One vertical segment per integer temperature from −25 to 70, rising from y = 0 up to
            // the value of the 100 % curve at that temperature. The grid lines therefore stop at
            // the saturation curve.
            for (int x = -25; x <= 70; x++)
            {
                PointPairList lk = new PointPairList();
                lk.Add(x, 0.0);
                lk.Add(x, 1000.0 * Air.w(x, 100, p));

                myCurve = zg1.GraphPane.AddCurve(" ", lk, couleur_de_t, SymbolType.Default);

            }

            // One horizontal segment for each whole value 0 to 30 on the Y axis. Each runs from x
            // = 70 °C leftward to the temperature returned by t_fct_x_hr for that value at 100 %.
            // The value is divided by 1000 to turn g/kg back into the ratio that the method is
            // given.
            for (double t = 0.0; t <= 30.0; t = t + 1.0)
            {
                PointPairList lk = new PointPairList();
                lk.Add(070, t);
                lk.Add(Air.t_fct_x_hr(t / 1000, 100, p), t);

                myCurve = zg1.GraphPane.AddCurve(" ", lk, couleur_de_r, SymbolType.Default);

            }


            // Relative-humidity curves are added after the straight grid lines, so they are drawn
            // over them.
            myCurve = zg1.GraphPane.AddCurve(" ", ph0, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph10, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph20, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph30, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph40, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph50, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph60, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph70, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph80, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph90, couleur_de_hr, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph100, couleur_de_hr, SymbolType.Default);
            // myCurve holds only the last curve added, the 100 % curve, so only that one gets the
            // thicker anti-aliased line.
            myCurve.Line.Width = 2;
            myCurve.Line.IsAntiAlias = true;

            // The iso-enthalpy segments are added last among the curves.
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k1, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k2, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k3, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k4, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k5, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k6, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k7, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k8, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k9, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k10, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k11, couleur_de_h, SymbolType.Default);
            myCurve = zg1.GraphPane.AddCurve(" ", ph0_k12, couleur_de_h, SymbolType.Default);
            

            // Each percentage label sits at index 60 of its curve, which is 35 °C. The label "10%"
            // goes on ph10, "20%" on ph20, and so on up to "100%" on ph100; the 0 % curve has no
            // label. Axis-scale coordinates keep the labels on their curves when the view is
            // zoomed.
            TextObj th0 = new TextObj("10%", ph10[60].X, ph10[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            // Every label is a TextObj in GraphObjList, so Alt-drag in zg1_MouseDownEvent can pick
            // it up and move it.
            th0.ZOrder = ZOrder.B_BehindLegend;
            th0.FontSpec.Border.IsVisible = false;
            th0.FontSpec.Fill.IsVisible = true;
            th0.FontSpec.FontColor = Color.DarkBlue;
            th0.FontSpec.Fill = new Fill(Color.White);
            th0.FontSpec.Angle = 0;
            th0.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th0);

            TextObj th10 = new TextObj("20%", ph20[60].X, ph20[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th10.ZOrder = ZOrder.B_BehindLegend;
            th10.FontSpec.Border.IsVisible = false;
            th10.FontSpec.Fill.IsVisible = true;
            th10.FontSpec.FontColor = Color.DarkBlue;
            th10.FontSpec.Fill = new Fill(Color.White);
            th10.FontSpec.Angle = 0;
            th10.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th10);

            TextObj th20 = new TextObj("30%", ph30[60].X, ph30[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th20.FontSpec.Border.IsVisible = false;
            th20.FontSpec.Fill.IsVisible = true;
            th20.FontSpec.FontColor = Color.DarkBlue;
            th20.FontSpec.Fill = new Fill(Color.White);
            th20.FontSpec.Angle = 0;
            th20.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th20);


            TextObj th30 = new TextObj("40%", ph40[60].X, ph40[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th30.ZOrder = ZOrder.B_BehindLegend;
            th30.FontSpec.Border.IsVisible = false;
            th30.FontSpec.Fill.IsVisible = true;
            th30.FontSpec.FontColor = Color.DarkBlue;
            th30.FontSpec.Fill = new Fill(Color.White);
            th30.FontSpec.Angle = 0;
            th30.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th30);

            TextObj th40 = new TextObj("50%", ph50[60].X, ph50[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th40.ZOrder = ZOrder.B_BehindLegend;
            th40.FontSpec.Border.IsVisible = false;
            th40.FontSpec.Fill.IsVisible = true;
            th40.FontSpec.FontColor = Color.DarkBlue;
            th40.FontSpec.Fill = new Fill(Color.White);
            th40.FontSpec.Angle = 0;
            th40.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th40);

            TextObj th50 = new TextObj("60%", ph60[60].X, ph60[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th50.ZOrder = ZOrder.B_BehindLegend;
            th50.FontSpec.Border.IsVisible = false;
            th50.FontSpec.Fill.IsVisible = true;
            th50.FontSpec.FontColor = Color.DarkBlue;
            th50.FontSpec.Fill = new Fill(Color.White);
            th50.FontSpec.Angle = 0;
            th50.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th50);

            TextObj th60 = new TextObj("70%", ph70[60].X, ph70[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th60.ZOrder = ZOrder.B_BehindLegend;
            th60.FontSpec.Border.IsVisible = false;
            th60.FontSpec.Fill.IsVisible = true;
            th60.FontSpec.FontColor = Color.DarkBlue;
            th60.FontSpec.Fill = new Fill(Color.White);
            th60.FontSpec.Angle = 0;
            th60.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th60);

            TextObj th70 = new TextObj("80%", ph80[60].X, ph80[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th70.ZOrder = ZOrder.B_BehindLegend;
            th70.FontSpec.Border.IsVisible = false;
            th70.FontSpec.Fill.IsVisible = true;
            th70.FontSpec.FontColor = Color.DarkBlue;
            th70.FontSpec.Fill = new Fill(Color.White);
            th70.FontSpec.Angle = 0;
            th70.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th70);

            TextObj th80 = new TextObj("90%", ph90[60].X, ph90[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th80.ZOrder = ZOrder.B_BehindLegend;
            th80.FontSpec.Border.IsVisible = false;
            th80.FontSpec.Fill.IsVisible = true;
            th80.FontSpec.FontColor = Color.DarkBlue;
            th80.FontSpec.Fill = new Fill(Color.White);
            th80.FontSpec.Angle = 0;
            th80.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th80);

            TextObj th90 = new TextObj("100%", ph100[60].X, ph100[60].Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            th90.ZOrder = ZOrder.B_BehindLegend;
            th90.FontSpec.Border.IsVisible = false;
            th90.FontSpec.Fill.IsVisible = true;
            th90.FontSpec.FontColor = Color.DarkBlue;
            th90.FontSpec.Fill = new Fill(Color.White);
            th90.FontSpec.Angle = 0;
            th90.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(th90);

            // Enthalpy labels are offset from the first point of each segment by ssc: 1 °C to the
            // left and 1 g/kg up. With ssc = 1, a segment starting at (20, 10) gets its label
            // centred at (19, 11).
            double ssc = 1.0;
            TextObj tk0 = new TextObj("-10 kJ/kg", ph0_k[0].X - ssc, ph0_k[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk0.ZOrder = ZOrder.B_BehindLegend;
            tk0.FontSpec.Border.IsVisible = false;
            tk0.FontSpec.Fill.IsVisible = true;
            tk0.FontSpec.FontColor = Color.DarkBlue;
            tk0.FontSpec.Fill = new Fill(Color.White);
            // The −30° angle tilts the text like the downward-sloping enthalpy lines.
            tk0.FontSpec.Angle = -30;
            tk0.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk0);

            TextObj tk10 = new TextObj("0 kJ/kg", ph0_k1[0].X - ssc, ph0_k1[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk10.ZOrder = ZOrder.B_BehindLegend;
            tk10.FontSpec.Border.IsVisible = false;
            tk10.FontSpec.Fill.IsVisible = true;
            tk10.FontSpec.FontColor = Color.DarkBlue;
            tk10.FontSpec.Fill = new Fill(Color.White);
            tk10.FontSpec.Angle = -30;
            tk10.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk10);


            TextObj tk20 = new TextObj("10 kJ/kg", ph0_k2[0].X - ssc, ph0_k2[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk20.ZOrder = ZOrder.B_BehindLegend;
            tk20.FontSpec.Border.IsVisible = false;
            tk20.FontSpec.Fill.IsVisible = true;
            tk20.FontSpec.FontColor = Color.DarkBlue;
            tk20.FontSpec.Fill = new Fill(Color.White);
            tk20.FontSpec.Angle = -30;
            tk20.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk20);

            TextObj tk30 = new TextObj("20 kJ/kg", ph0_k3[0].X - ssc, ph0_k3[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk30.ZOrder = ZOrder.B_BehindLegend;
            tk30.FontSpec.Border.IsVisible = false;
            tk30.FontSpec.Fill.IsVisible = true;
            tk30.FontSpec.FontColor = Color.DarkBlue;
            tk30.FontSpec.Fill = new Fill(Color.White);
            tk30.FontSpec.Angle = -30;
            tk30.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk30);

            TextObj tk40 = new TextObj("30 kJ/kg", ph0_k4[0].X - ssc, ph0_k4[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk40.ZOrder = ZOrder.B_BehindLegend;
            tk40.FontSpec.Border.IsVisible = false;
            tk40.FontSpec.Fill.IsVisible = true;
            tk40.FontSpec.FontColor = Color.DarkBlue;
            tk40.FontSpec.Fill = new Fill(Color.White);
            tk40.FontSpec.Angle = -30;
            tk40.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk40);

            TextObj tk50 = new TextObj("40 kJ/kg", ph0_k5[0].X - ssc, ph0_k5[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk50.ZOrder = ZOrder.B_BehindLegend;
            tk50.FontSpec.Border.IsVisible = false;
            tk50.FontSpec.Fill.IsVisible = true;
            tk50.FontSpec.FontColor = Color.DarkBlue;
            tk50.FontSpec.Fill = new Fill(Color.White);
            tk50.FontSpec.Angle = -30;
            tk50.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk50);

            TextObj tk60 = new TextObj("50 kJ/kg", ph0_k6[0].X - ssc, ph0_k6[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk60.ZOrder = ZOrder.B_BehindLegend;
            tk60.FontSpec.Border.IsVisible = false;
            tk60.FontSpec.Fill.IsVisible = true;
            tk60.FontSpec.FontColor = Color.DarkBlue;
            tk60.FontSpec.Fill = new Fill(Color.White);
            tk60.FontSpec.Angle = -30;
            tk60.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk60);

            TextObj tk70 = new TextObj("60 kJ/kg", ph0_k7[0].X - ssc, ph0_k7[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk70.ZOrder = ZOrder.B_BehindLegend;
            tk70.FontSpec.Border.IsVisible = false;
            tk70.FontSpec.Fill.IsVisible = true;
            tk70.FontSpec.FontColor = Color.DarkBlue;
            tk70.FontSpec.Fill = new Fill(Color.White);
            tk70.FontSpec.Angle = -30;
            tk70.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk70);

            TextObj tk80 = new TextObj("70 kJ/kg", ph0_k8[0].X - ssc, ph0_k8[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk80.ZOrder = ZOrder.B_BehindLegend;
            tk80.FontSpec.Border.IsVisible = false;
            tk80.FontSpec.Fill.IsVisible = true;
            tk80.FontSpec.FontColor = Color.DarkBlue;
            tk80.FontSpec.Fill = new Fill(Color.White);
            tk80.FontSpec.Angle = -30;
            tk80.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk80);

            TextObj tk90 = new TextObj("80 kJ/kg", ph0_k9[0].X - ssc, ph0_k9[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk90.ZOrder = ZOrder.B_BehindLegend;
            tk90.FontSpec.Border.IsVisible = false;
            tk90.FontSpec.Fill.IsVisible = true;
            tk90.FontSpec.FontColor = Color.DarkBlue;
            tk90.FontSpec.Fill = new Fill(Color.White);
            tk90.FontSpec.Angle = -30;
            tk90.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk90);

            TextObj tk100 = new TextObj("90 kJ/kg", ph0_k10[0].X - ssc, ph0_k10[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk100.ZOrder = ZOrder.B_BehindLegend;
            tk100.FontSpec.Border.IsVisible = false;
            tk100.FontSpec.Fill.IsVisible = true;
            tk100.FontSpec.FontColor = Color.DarkBlue;
            tk100.FontSpec.Fill = new Fill(Color.White);
            tk100.FontSpec.Angle = -30;
            tk100.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk100);

            TextObj tk110 = new TextObj("100 kJ/kg", ph0_k11[0].X - ssc, ph0_k11[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk110.ZOrder = ZOrder.B_BehindLegend;
            tk110.FontSpec.Border.IsVisible = false;
            tk110.FontSpec.Fill.IsVisible = true;
            tk110.FontSpec.FontColor = Color.DarkBlue;
            tk110.FontSpec.Fill = new Fill(Color.White);
            tk110.FontSpec.Angle = -30;
            tk110.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk110);

            TextObj tk120 = new TextObj("110 kJ/kg", ph0_k12[0].X - ssc, ph0_k12[0].Y + ssc, CoordType.AxisXYScale, AlignH.Center, AlignV.Center);
            tk120.ZOrder = ZOrder.B_BehindLegend;
            tk120.FontSpec.Border.IsVisible = false;
            tk120.FontSpec.Fill.IsVisible = true;
            tk120.FontSpec.FontColor = Color.DarkBlue;
            tk120.FontSpec.Fill = new Fill(Color.White);
            tk120.FontSpec.Angle = -30;
            tk120.FontSpec.Size = 6f;
            zg1.GraphPane.GraphObjList.Add(tk120);

            // Recomputes the axes after the curves and texts are added, then repaints.
            zg1.AxisChange();

            zg1.Refresh();
        }


        /// <summary>
        /// Recomputes the chart size from the client area through SetSize.
        /// </summary>
        private void Psychro_Resize(object sender, EventArgs e)
        {
            SetSize();
        }



        /// <summary>
        /// The file layout is the altitude label text, written by BinaryWriter as a length-prefixed
        /// string, followed by six BinaryFormatter graphs written straight onto the same stream.
        /// The order is points, hot coils, cold coils, mixings, humidifiers, washers.
        /// OpenButton_Click reads in exactly this order, so any change here must be mirrored there.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Filter = "Fichier binaire(*.psy)|*.psy";
            saveFileDialog1.FileName = "Projet 1.psy";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create overwrites an existing file of the same name.
                using (FileStream s = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                using (BinaryWriter w = new BinaryWriter(s))
                {
                    BinaryFormatter f = new BinaryFormatter();
                    // The altitude is stored as text rather than as a number, and Open parses it
                    // back with the same "en" culture.
                    w.Write(toolStripLabelAltitude.Text);
                    f.Serialize(s, pt.Points);
                    f.Serialize(s, BCForm.Batteries);
                    f.Serialize(s, BFForm.Batteries);
                    f.Serialize(s, MForm.Melanges);
                    f.Serialize(s, HForm.Hums);
                    f.Serialize(s, LForm.Laveurs);
                    
                }
                // The window title switches from the default pattern to the saved file's path.
                this.Text = titre0 + " :" + saveFileDialog1.FileName;
            }

        }

        /// <summary>
        /// Reads a project written by SaveButton_Click, replaces every dialog's collection with the
        /// loaded lists, recomputes p from the stored altitude, then rebuilds the chart. The grid
        /// is drawn first and each stored object is drawn over it.
        /// </summary>
        private void OpenButton_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = "Fichier binaire(*.psy)|*.psy";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only the opening of the file is guarded: a failure is shown in a message box and
                // the rest is skipped because s stays null. Exceptions raised while reading or
                // deserializing propagate out of the handler.
                FileStream s = null;
                try
                {
                    s = new FileStream(openFileDialog1.FileName, FileMode.Open);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                if (s != null)
                {
                    using (s)
                    using (BinaryReader w = new BinaryReader(s))
                    {
                        // The BinaryReader consumes exactly the length-prefixed altitude string.
                        // The formatter then continues from the stream's current position.
                        double altitude = Convert.ToDouble(w.ReadString());
                        BinaryFormatter f = new BinaryFormatter();
                        // The binder restricts which type names the formatter resolves; see
                        // TypesDuProjet. An unlisted type raises SerializationException and aborts
                        // the load part-way through.
                        f.Binder = new TypesDuProjet();
                        // Each cast assumes the graph at this position is an ArrayList, matching
                        // the order in which Save wrote them. The lists replace the dialogs' own
                        // collections, which are shared with every other user of these static
                        // forms.
                        pt.Points = (ArrayList)(f.Deserialize(s));
                        BCForm.Batteries = (ArrayList)(f.Deserialize(s));
                        BFForm.Batteries = (ArrayList)(f.Deserialize(s));
                        MForm.Melanges = (ArrayList)(f.Deserialize(s));
                        HForm.Hums = (ArrayList)(f.Deserialize(s));
                        LForm.Laveurs = (ArrayList)(f.Deserialize(s));
                        // The altitude is written back to the label before set_p, because set_p
                        // reads it from there.
                        toolStripLabelAltitude.Text = Convert.ToString(altitude);
                        set_p();
                        GraphPane myPane = zg1.GraphPane;

                        // Old curves and texts must be removed before redrawing, because dessiner
                        // only adds to the pane.
                        myPane.CurveList.Clear();
                        myPane.GraphObjList.Clear();

                        dessiner();

                        zg1.Refresh();

                        // grf is assigned before each drawing call, as every handler in this class
                        // does before it calls into the dialogs.
                        foreach (PointHR Po in pt.Points)
                        {
                            grf = this;
                            pt.Dessiner_Points(Po);

                        }
                        foreach (BatterieChaude B in BCForm.Batteries)
                        {
                            grf = this;
                            BCForm.Dessiner_BC(B);

                        }
                        foreach (BatterieFroide Bf in BFForm.Batteries)
                        {
                            grf = this;
                            BFForm.Dessiner_BF(Bf);
                        }
                        foreach (Melange M in MForm.Melanges)
                        {
                            grf = this;
                            MForm.Dessiner_M(M);
                        }
                        foreach (Humidificateur H in HForm.Hums)
                        {
                            grf = this;
                            HForm.Dessiner_Hum(H);
                        }
                        foreach (Laveur L in LForm.Laveurs)
                        {
                            grf = this;
                            LForm.Dessiner_Lav(L);
                        }
                        this.Text = titre0 + openFileDialog1.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Draws every object currently in the dialogs' collections on top of whatever the pane
        /// already holds, in the same order as OpenButton_Click. It does not clear the pane or
        /// redraw the grid.
        /// </summary>
        public void afficher_objets_courants()
        {
            foreach (PointHR Po in pt.Points)
            {
                grf = this;
                pt.Dessiner_Points(Po);

            }
            foreach (BatterieChaude B in BCForm.Batteries)
            {
                grf = this;
                BCForm.Dessiner_BC(B);

            }
            foreach (BatterieFroide Bf in BFForm.Batteries)
            {
                grf = this;
                BFForm.Dessiner_BF(Bf);
            }
            foreach (Melange M in MForm.Melanges)
            {
                grf = this;
                MForm.Dessiner_M(M);
            }
            foreach (Humidificateur H in HForm.Hums)
            {
                grf = this;
                HForm.Dessiner_Hum(H);
            }
            foreach (Laveur L in LForm.Laveurs)
            {
                grf = this;
                LForm.Dessiner_Lav(L);
            }
        }

        /// <summary>
        /// Starts dragging a text label only while Alt is the sole modifier held. Other clicks
        /// return false and leave ZedGraph's default behaviour in place.
        /// </summary>
        bool zg1_MouseDownEvent(ZedGraphControl control, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Alt)
            {
                GraphPane pane = control.GraphPane;

                PointF mousePt = new PointF(e.X, e.Y);


                // FindNearestObject needs a Graphics object to measure texts. The using disposes
                // it when the if statement ends.
                using (Graphics g = zg1.CreateGraphics())
                if (pane.FindNearestObject(mousePt, g, out dragText, out dragIndex) && dragText is TextObj)
                {

                    startPt = mousePt;
                    // Keeps a reference to the TextObj inside GraphObjList. Moving it later
                    // changes the label on the chart directly.
                    startPair = pane.GraphObjList[dragIndex];
                    isDragPoint = true;
                    double Y2;
                    // Initialiser les coordonnées
                    pane.ReverseTransform(mousePt, out startX, out _, out startY, out Y2);
                    // dragCurve is whatever curve the last hover in zg1_MouseMoveEvent found. The
                    // second Y axis value is used only when that curve is on Y2.
                    if (dragCurve != null && dragCurve.IsY2Axis) startY = Y2;


                    // Returning true tells ZedGraph the event is handled, so it does not also
                    // start its own zoom or pan.
                    return true;
                }
            }
            return false;
        }




        /// <summary>
        /// While a drag is in progress, moves the picked label to the mouse position and suppresses
        /// ZedGraph's default handling. Otherwise it only changes the cursor according to whether a
        /// curve point is near.
        /// </summary>
        bool zg1_MouseMoveEvent(ZedGraphControl control, MouseEventArgs e)
        {
            GraphPane pane = control.GraphPane;

            PointF mousePt = new PointF(e.X, e.Y);
            double X, Y, Y2;

            if (isDragPoint)
            {
                // Convertir la position de la souris en valeurs X-Y
                pane.ReverseTransform(mousePt, out X, out _, out Y, out Y2);

                // The mouse position is converted with ReverseTransform into axis values, in the
                // same units as the labels' AxisXYScale coordinates. The label follows the cursor
                // exactly rather than keeping its offset from the grab point.
                if (dragCurve != null && dragCurve.IsY2Axis) Y = Y2;
                // startPair is always a TextObj here, because the mouse-down handler sets
                // isDragPoint only after checking that dragText is a TextObj.
                TextObj t = startPair as TextObj;
                t.Location.X = X;
                t.Location.Y = Y;

                // Refresh repaints right away so the label tracks the cursor during the move.
                control.Refresh();
                return true;
            }
            else
            {
                // On hover, FindNearestPoint fills dragCurve and dragIndex. This is where the
                // mouse-down handler's dragCurve comes from. It is skipped during a drag, so those
                // values stay fixed while a label moves.
                if (pane.FindNearestPoint(mousePt, out dragCurve, out dragIndex)
                    && dragCurve.Points is PointPairList && dragCurve.YAxisIndex == 0)
                {
                    zg1.Cursor = Cursors.SizeAll;//si un objet est à proximité du pointeur
                }
                else
                {
                    zg1.Cursor = Cursors.Default;//si un objet n'est à pas proximité du pointeur
                }
                // Returning false lets ZedGraph process the move normally.
                return false;
            }
        }

        /// <summary>
        /// Ends a drag. The label stays wherever the last move left it. Returning false lets
        /// ZedGraph finish its own mouse-up processing.
        /// </summary>
        bool zg1_MouseUpEvent(ZedGraphControl control, MouseEventArgs e)
        {
            if (isDragPoint)
            {
                isDragPoint = false;
            }
            return false;
        }

        /// <summary>
        /// Asks for a new altitude, recomputes p and rebuilds only the grid for it. A cancelled
        /// dialog returns before anything changes.
        /// </summary>
        private void toolStripButtonAltitude_Click(object sender, EventArgs e)
        {

            AltitudeSetting ADialog = new AltitudeSetting();
            if (ADialog.ShowDialog() != DialogResult.OK) return;
            double alt = ADialog.alt;
            toolStripLabelAltitude.Text = Convert.ToString(alt);
            set_p();
            GraphPane myPane = zg1.GraphPane;
            // This clears every curve and text, including those drawn for project objects. Only
            // the grid is redrawn; the project collections are left as they were.
            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();

            dessiner();

            zg1.Refresh();
            // Only these two counters are reset here.
            CompteurPoint = 0;
            CompteurBF = 0;
        }

        /// <summary>
        /// Same pattern as the other tool buttons: set grf, pass the parsed altitude, then show the
        /// shared dialog modally.
        /// </summary>
        private void toolStripButtonBF_Click(object sender, EventArgs e)
        {
            grf = this;
            BFForm.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            BFForm.ShowDialog();
        }

        /// <summary>
        /// Empties the pane without redrawing the grid. The caller decides what to draw next.
        /// </summary>
        public void effacer_chart()
        {
            GraphPane myPane = zg1.GraphPane;

            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();
        }
        /// <summary>
        /// Resets the whole project: the chart, the flat point list, and each dialog's collection,
        /// name combo box and combo text, then redraws an empty grid at the current p. The altitude
        /// and p are kept.
        /// </summary>
        public void effacer_tout()
        {
            GraphPane myPane = zg1.GraphPane;

            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();

            // The collections cleared here are the same lists that Save writes, so saving
            // afterwards writes six empty lists.
            PointsProjet.Clear();

            pt.ComboBoxP_Nom.Items.Clear();
            pt.Points.Clear();
            pt.ComboBoxP_Nom.Text = "";

            MForm.Melanges.Clear();
            MForm.ComboBoxM_Nom.Items.Clear();
            MForm.ComboBoxM_Nom.Text = "";

            BFForm.Batteries.Clear();
            BFForm.ComboBoxBF_Nom.Items.Clear();
            BFForm.ComboBoxBF_Nom.Text = "";

            BCForm.Batteries.Clear();
            BCForm.ComboBC.Items.Clear();
            BCForm.ComboBC.Text = "";

            HForm.Hums.Clear();
            HForm.ComboHum.Items.Clear();
            HForm.ComboHum.Text = "";
            
            LForm.Laveurs.Clear();
            LForm.ComboLav.Items.Clear();
            LForm.ComboLav.Text = "";
            
            // The grid must be redrawn because the pane was emptied above.
            dessiner();

            zg1.Refresh();
            CompteurPoint = 0;
            CompteurBF = 0;

        }


        /// <summary>
        /// The "Effacer le graphique" button clears the whole project, not just the picture.
        /// </summary>
        private void toolStripButtonEffacerGraph_Click(object sender, EventArgs e)
        {
            effacer_tout();
        }

        private void toolStripButtonBC_Click(object sender, EventArgs e)
        {
            grf = this;
            BCForm.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            BCForm.ShowDialog();
        }

        private void toolStripButtonMelange_Click(object sender, EventArgs e)
        {
            MForm.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            grf = this;
            MForm.ShowDialog();
        }

        private void toolStripButtonHumidificateurVapeur_Click(object sender, EventArgs e)
        {
            grf = this;
            HForm.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            HForm.ShowDialog();
        }

        private void toolStripButtonLaveur_Click(object sender, EventArgs e)
        {
            grf = this;
            LForm.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            LForm.ShowDialog();
        }

        /// <summary>
        /// Copy(false) puts the chart image on the clipboard without ZedGraph's own confirmation
        /// message; the message box shown after it takes that role.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            zg1.Copy(false);
            MessageBox.Show("Image copier dans le press papier");
        }

        /// <summary>
        /// Restores the initial view set in CreateGraph, −5 to 45 °C by 0 to 20 g/kg, undoing any
        /// zoom or pan.
        /// </summary>
        private void ZoomButton_Click(object sender, EventArgs e)
        {
            zg1.GraphPane.YAxis.Scale.Min = 0.0F;
            zg1.GraphPane.XAxis.Scale.Min = -5.0F;
            zg1.GraphPane.YAxis.Scale.Max = 20.0F;
            zg1.GraphPane.XAxis.Scale.Max = 45.0F;

            zg1.AxisChange();
            zg1.Refresh();
        }

        /// <summary>
        /// Opens ZedGraph's own save dialog to write the chart as an image.
        /// </summary>
        private void SaveImageButton_Click(object sender, EventArgs e)
        {
            zg1.SaveAs();
        }

        /// <summary>
        /// Shows the cursor position in axis units in the status bar. For example, the mouse over
        /// 22.345 °C and 8.1 g/kg displays "(22.35, 8.10)". Returns false so the drag handler and
        /// ZedGraph's default handling still run.
        /// </summary>
        private bool zg1_MouseMoveEvent_1(ZedGraphControl sender, MouseEventArgs e)
        {
            PointF mousePt = new PointF(e.X, e.Y);

            // FindChartRect returns null when the cursor is outside every chart rectangle, and the
            // status text is then cleared.
            GraphPane pane = sender.MasterPane.FindChartRect(mousePt);

            if (pane != null)
            {
                double x, y, y2;
                pane.ReverseTransform(mousePt, out x, out _, out y, out y2);

                toolStripStatusXY.Text = "(" + x.ToString("f2") + ", " + y.ToString("f2") + ")";

            }
            else
                toolStripStatusXY.Text = string.Empty;
            return false;
        }

        

        /// <summary>
        /// Rebuilds PointsProjet from scratch on each call. It adds the stand-alone points first,
        /// then the points held by each process in collection order. Example: 2 points, 1 mixing
        /// and 1 cold coil give 2 + 3 + 3 = 8 entries.
        /// </summary>
        public static void mise_a_jour_points_projet()
        {
                // Clearing first prevents entries from piling up across repeated exports.
                PointsProjet.Clear();

                foreach (PointHR pr in pt.Points)
                {
                    PointsProjet.Add(pr);
                }
                // A mixing contributes three points (P1, P2, PM) and a cold coil three (PE, PS,
                // ADP); hot coils, humidifiers and washers contribute two each (PE, PS).
                foreach (air_humide.Melange mp in MForm.Melanges)
                {
                    PointsProjet.Add(mp.P1);
                    PointsProjet.Add(mp.P2);
                    PointsProjet.Add(mp.PM);
                }
                foreach (air_humide.BatterieFroide bf in BFForm.Batteries)
                {
                    PointsProjet.Add(bf.PE);
                    PointsProjet.Add(bf.PS);
                    PointsProjet.Add(bf.ADP);
                }
                foreach (air_humide.BatterieChaude bc in BCForm.Batteries)
                {
                    PointsProjet.Add(bc.PE);
                    PointsProjet.Add(bc.PS);
                }
                foreach (air_humide.Humidificateur hu in HForm.Hums)
                {
                    PointsProjet.Add(hu.PE);
                    PointsProjet.Add(hu.PS);
                }
                foreach (air_humide.Laveur la in LForm.Laveurs)
                {
                    PointsProjet.Add(la.PE);
                    PointsProjet.Add(la.PS);
                }
        }

        /// <summary>
        /// Reuses the same SaveFileDialog as the project save, so the filter and default name are
        /// reset here before it is shown.
        /// </summary>
        private void SaveToExcelButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Fichier CSV(*.csv)|*.csv";
            saveFileDialog1.FileName = "Projet 1.csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                exporter_points(saveFileDialog1.FileName);
            }
        }

        // un point du projet par ligne, champs séparés par ';' (fichier que Excel ouvre)
        public void exporter_points(string fichier)
        {
            // Refreshes the flat list first, so the export reflects the dialogs' current
            // collections.
            mise_a_jour_points_projet();
            // The second argument, false, overwrites an existing file. Encoding.UTF8 writes a
            // byte-order mark, so the degree and cubic signs in the header are stored as UTF-8.
            using (StreamWriter sw = new StreamWriter(fichier, false, System.Text.Encoding.UTF8))
            {
                // The header's column order must match the order of fields written in each row
                // below.
                sw.WriteLine("Point;T [°C];HR [%];x [g/kg];h [kJ/kg];vs [m3/kg];T rosée [°C];T humide [°C];Pression [Pa]");
                foreach (PointHR P in PointsProjet)
                {
                    // x is multiplied by 1000 to match the g/kg header. With the "en" culture, the
                    // decimals use '.', so they never collide with the ';' separator. Example: t =
                    // 22.46, x = 0.0081 gives "22.5" and "8.10".
                    sw.WriteLine(P.name + ";" + P.t.ToString("f1") + ";" + P.hr.ToString("f1") + ";" + (P.x * 1000).ToString("f2") + ";" + P.h.ToString("f2") + ";" + P.vs.ToString("f4") + ";" + P.tr.ToString("f1") + ";" + P.th.ToString("f1") + ";" + P.p.ToString("f0"));
                }
            }
        }

        /// <summary>
        /// Opens the CTA dialog with the current altitude, after assigning grf as the other tool
        /// buttons do.
        /// </summary>
        private void CTAtoolStripButton_Click(object sender, EventArgs e)
        {
            grf = this;
            CTAForm.SetAltitude(System.Convert.ToDouble(toolStripLabelAltitude.Text));
            CTAForm.ShowDialog();
        }

        /// <summary>
        /// After each zoom or pan, a Y minimum below zero is pulled back to 0, so no negative
        /// humidities are shown.
        /// </summary>
        private void zg1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            double smin = zg1.GraphPane.YAxis.Scale.Min;
            if (smin < 0.0F)
                zg1.GraphPane.YAxis.Scale.Min = 0.0F;
        }

        /// <summary>
        /// The options dialog is shown modally with grf set first.
        /// </summary>
        private void toolStripButtonOption_Click(object sender, EventArgs e)
        {
            grf = this;
            OptionForm.ShowDialog();
        }

        /// <summary>
        /// Starts an external browser executable, found by name, with the help page address as its
        /// argument. Process.Start throws if that program cannot be found, and nothing here catches
        /// it.
        /// </summary>
        private void toolStripButtonAide_Click(object sender, EventArgs e)
        {
            Process aide = new Process();
            aide.StartInfo.FileName = "firefox";
            aide.StartInfo.Arguments = "http://aide.example/";
            aide.Start();
        }
    }

    /// <summary>
    /// N'admet dans un projet ouvert que les types qu'Enregistrer y écrit.
    /// </summary>
    sealed class TypesDuProjet : SerializationBinder
    {
        /// <summary>
        /// Exactly the collection type and the six element types that the save handler's lists
        /// hold.
        /// </summary>
        static readonly Type[] admis = { typeof(ArrayList), typeof(PointHR), typeof(BatterieChaude), typeof(BatterieFroide), typeof(Melange), typeof(Humidificateur), typeof(Laveur) };

        /// <summary>
        /// Matches on the full type name only and ignores assemblyName, so a listed type is
        /// accepted whatever assembly the stream names. Any other name throws
        /// SerializationException, which aborts the current Deserialize call.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A linear scan over seven entries, returning the first type whose FullName equals the
            // requested name.
            foreach (Type t in admis)
                if (t.FullName == typeName) return t;
            throw new SerializationException("Type inattendu dans le projet : " + typeName);
        }
    }
}
