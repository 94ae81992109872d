/*
 * Drives the main window through the one shared instance that Ui.Start returns, and checks that
 * settings, project files and toolbar actions reach the chart. The five colours live in static
 * fields of Psychro and are read from Psychro.ini, so every test that changes them keeps the file
 * text and the static colours first and restores both in finally. Project seeds a point and a
 * heating coil into the static component forms. Tests that change the site altitude set the label
 * back to 0 and call set_p, because later tests share the window and its pressure.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using air_humide;

namespace PointAirHumid.Tests
{
    /// <summary>
    /// The main window's jobs: start, site altitude, colours, project file, export, clearing,
    /// zoom, cursor read-out and help.
    /// </summary>
    public class ChartTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so Ui.Start runs before every test: it reuses
        /// the window held in Psychro.grf and clears its project, while settings such as altitude
        /// and colours carry over.
        /// </summary>
        readonly Psychro w = Ui.Start();

        /// <summary>
        /// The order here (fond, hr, r, t, h) is the line order of Psychro.ini, as both the start
        /// test and the Personnalise test read it back.
        /// </summary>
        static Color[] Colours()
        {
            return new[] { Psychro.couleur_de_fond, Psychro.couleur_de_hr, Psychro.couleur_de_r, Psychro.couleur_de_t, Psychro.couleur_de_h };
        }

        /// <summary>
        /// Writes a snapshot taken by Colours back into the same five fields, index for index, so
        /// one test's colours don't reach the next.
        /// </summary>
        static void SetColours(Color[] c)
        {
            Psychro.couleur_de_fond = c[0]; Psychro.couleur_de_hr = c[1]; Psychro.couleur_de_r = c[2]; Psychro.couleur_de_t = c[3]; Psychro.couleur_de_h = c[4];
        }

        /// <summary>
        /// Compares ToArgb values because Color equality also compares names: Color.Red and
        /// Color.FromArgb(255, 0, 0) are not equal under ==. Only LineItem curves are searched, not
        /// text objects.
        /// </summary>
        static bool Uses(GraphPane pane, Color c)
        {
            return pane.CurveList.OfType<LineItem>().Any(l => l.Color.ToArgb() == c.ToArgb());
        }

        /// <summary>A point and a heating coil, drawn as their forms draw them.</summary>
        void Project()
        {
            // Built at w.p so the point matches the window's current site pressure. It is added to
            // the list and also drawn, because adding alone leaves no curve tagged "A".
            PointHR a = new PointHR("A", 25, 50, w.p);
            Psychro.pt.Points.Add(a);
            Psychro.pt.Dessiner_Points(a);
            // Coil with inlet E at 10 °C and 80 %, heated to 30 °C. Its outlet is named S, so the
            // export and the point picker list A, E, S in that order.
            BatterieChaude b = new BatterieChaude(new PointHR("E", 10, 80, w.p), 30, 3600);
            b.name = "BC1";
            b.PS.Set_Name("S");
            Psychro.BCForm.Batteries.Add(b);
            Psychro.BCForm.Dessiner_BC(b);
        }

        [Fact]
        public void Start_reads_the_colours_of_Psychro_ini_and_draws_the_chart()
        {
            // Kept so finally can restore the file whatever the assertions do.
            string ini = File.ReadAllText("Psychro.ini");
            Color[] before = Colours();
            try
            {
                File.WriteAllText("Psychro.ini", "Black\nGreen\nOrange\nGray\nPurple\n");
                // A new Psychro rather than the shared window, because the colours are read when a
                // window starts; using disposes it at the end.
                using (Psychro start = new Psychro())
                {
                    start.Show();
                    GraphPane pane = start.zg1.GraphPane;
                    Assert.Equal(new[] { "Black", "Green", "Orange", "Gray", "Purple" }, Colours().Select(c => c.Name));
                    Assert.Equal(Color.Black, pane.Chart.Fill.Color);
                    Assert.True(Uses(pane, Color.Green) && Uses(pane, Color.Orange) && Uses(pane, Color.Gray) && Uses(pane, Color.Purple));
                    Assert.Contains(pane.GraphObjList.OfType<TextObj>(), t => t.Text == "100%");
                    // With no altitude set, the pressure is the sea-level 101 325 Pa.
                    Assert.Equal(101325, start.p);
                }
            }
            finally
            {
                File.WriteAllText("Psychro.ini", ini);
                SetColours(before);
            }
        }

        [Fact]
        public void Altitude_du_site_sets_the_pressure_and_redraws_the_chart()
        {
            // The highest last-point Y over all line curves stands for the top of the saturation
            // curve. At a lower pressure the same temperature saturates at a larger humidity
            // ratio, so this maximum must rise after the altitude change.
            double saturation0 = w.zg1.GraphPane.CurveList.OfType<LineItem>().Max(c => c.Points[c.Points.Count - 1].Y);
            // Modal runs the click handler and answers the altitude dialog it opens by typing 1000
            // and pressing Valider.
            Ui.Modal(() => Ui.Call(w, "toolStripButtonAltitude_Click", null, EventArgs.Empty), d =>
            {
                d.Controls.OfType<TextBox>().Single().Text = "1000";
                d.Controls.OfType<Button>().Single(b => b.Text == "Valider").PerformClick();
            });
            try
            {
                Assert.Equal("1000", Ui.Field<ToolStripLabel>(w, "toolStripLabelAltitude").Text);
                // The pressure must come from the window's own pression formula; 1000 m gives
                // about 89 875 Pa, which falls inside the range on the next line.
                Assert.Equal(w.pression(1000), w.p);
                Assert.InRange(w.p, 89850, 89900);
                double saturation = w.zg1.GraphPane.CurveList.OfType<LineItem>().Max(c => c.Points[c.Points.Count - 1].Y);
                Assert.True(saturation > saturation0);
            }
            finally
            {
                // Resets the label and recomputes the pressure so later tests on the shared window
                // see 101 325 Pa again.
                Ui.Field<ToolStripLabel>(w, "toolStripLabelAltitude").Text = "0";
                w.set_p();
            }
        }

        [Fact]
        public void AltitudeSetting_keeps_asking_until_the_altitude_is_a_number()
        {
            // Shown without blocking, so the test can type and click while the dialog stays open.
            using (AltitudeSetting d = new AltitudeSetting())
            {
                d.Show();
                TextBox box = d.Controls.OfType<TextBox>().Single();
                box.Text = "mille";
                // A non-number gives exactly one message box and leaves the dialog visible; Modal
                // closes the box and returns its text.
                var messages = Ui.Modal(() => Ui.Click(d, "Validerbutton"));
                Assert.Single(messages);
                Assert.True(d.Visible);

                box.Text = "350";
                Ui.Click(d, "Validerbutton");
                Assert.Equal(350, d.alt);
                Assert.False(d.Visible);
            }
        }

        [Fact]
        public void Personnalise_saves_the_colours_and_redraws_with_the_project()
        {
            // Seeded first so the test can check that the redraw after the option dialog keeps the
            // point and the coil.
            Project();
            string ini = File.ReadAllText("Psychro.ini");
            Color[] before = Colours();
            try
            {
                Ui.Modal(() => Ui.Call(w, "toolStripButtonOption_Click", null, EventArgs.Empty), d =>
                {
                    // The combos in control order: the first holds the background colour (White
                    // before the change), the second the hr line colour.
                    ComboBox[] combos = d.Controls.OfType<ComboBox>().ToArray();
                    Assert.Equal("White", combos[0].SelectedItem);
                    combos[0].SelectedItem = "LightYellow";
                    combos[1].SelectedItem = "DarkRed";
                    Ui.Click(d, "Validerbutton");
                });
                // Only the first two lines change. The other three keep their current values, so
                // Valider writes all five colours.
                Assert.Equal(new[] { "LightYellow", "DarkRed", "Blue", "LightBlue", "LightSeaGreen" }, File.ReadAllLines("Psychro.ini"));
                GraphPane pane = w.zg1.GraphPane;
                Assert.Equal(Color.LightYellow, pane.Chart.Fill.Color);
                Assert.True(Uses(pane, Color.DarkRed));
                // After the redraw, exactly one curve is red, so the coil is not drawn twice.
                Assert.Single(pane.CurveList.OfType<LineItem>(), l => l.Color.ToArgb() == Color.Red.ToArgb());  // the coil alone
                Assert.True(pane.CurveList.IndexOfTag("A") >= 0 && pane.CurveList.IndexOfTag("BC1") >= 0);
            }
            finally
            {
                File.WriteAllText("Psychro.ini", ini);
                SetColours(before);
            }
        }

        [Fact]
        public void Enregistrer_then_Ouvrir_brings_the_project_back()
        {
            // Altitude 500 is set before saving and the label is put back to 0 before opening, so
            // a 500 read after Ouvrir can only come from the file.
            Ui.Field<ToolStripLabel>(w, "toolStripLabelAltitude").Text = "500";
            w.set_p();
            Project();
            // The washer goes into the list only and is never drawn, so a curve tagged L1 after
            // Ouvrir shows that opening draws every stored component.
            Laveur l = new Laveur(new PointHR("LE", 30, 30, w.p), 80, 5000);
            l.name = "L1";
            Psychro.LForm.Laveurs.Add(l);

            // A fresh folder named with a GUID, so the default file name cannot meet an earlier
            // save.
            string dir = Path.Combine(Path.GetTempPath(), "psychro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Ui.Field<SaveFileDialog>(w, "saveFileDialog1").InitialDirectory = dir;
                // The save dialog is accepted as offered, so the default name "Projet 1.psy" is
                // used.
                Ui.Modal(() => Ui.Click(w, "SaveButton"), d => ((Button)d.AcceptButton).PerformClick());
                Assert.True(File.Exists(Path.Combine(dir, "Projet 1.psy")));

                // Empties the project so everything found after Ouvrir comes from the file.
                w.effacer_tout();
                Ui.Field<ToolStripLabel>(w, "toolStripLabelAltitude").Text = "0";
                OpenFileDialog open = Ui.Field<OpenFileDialog>(w, "openFileDialog1");
                open.InitialDirectory = dir;
                open.FileName = "Projet 1.psy";
                Ui.Modal(() => Ui.Click(w, "OpenButton"), d => ((Button)d.AcceptButton).PerformClick());

                Assert.Equal("500", Ui.Field<ToolStripLabel>(w, "toolStripLabelAltitude").Text);
                Assert.Equal(w.pression(500), w.p);
                Assert.Equal("A", ((PointHR)Psychro.pt.Points[0]).name);
                Assert.Equal(30, ((BatterieChaude)Psychro.BCForm.Batteries[0]).PS.t);
                Assert.Equal(80, ((Laveur)Psychro.LForm.Laveurs[0]).PS.hr);
                foreach (string tag in new[] { "A", "BC1", "L1" })
                    Assert.True(w.zg1.GraphPane.CurveList.IndexOfTag(tag) >= 0, tag);

                // a file that holds other types than a project's is refused, and the project stays
                using (FileStream s = File.Create(Path.Combine(dir, "autre.psy")))
                {
                    // Writes a string and then six serialized lists that each hold a Version.
                    // Opening this file must throw SerializationException and leave point A in
                    // place.
                    new BinaryWriter(s).Write("0");
                    for (int i = 0; i < 6; i++) new BinaryFormatter().Serialize(s, new System.Collections.ArrayList { new Version(1, 0) });
                }
                open.FileName = "autre.psy";
                // The exception passes out through Modal, whose finally still stops and disposes
                // its timer.
                Assert.Throws<SerializationException>(() => Ui.Modal(() => Ui.Click(w, "OpenButton"), d => ((Button)d.AcceptButton).PerformClick()));
                Assert.Equal("A", ((PointHR)Psychro.pt.Points[0]).name);
            }
            finally
            {
                // Deletes the folder with both files, then restores altitude 0 for the shared
                // window.
                Directory.Delete(dir, true);
                Ui.Field<ToolStripLabel>(w, "toolStripLabelAltitude").Text = "0";
                w.set_p();
            }
        }

        [Fact]
        public void Exporter_writes_one_row_per_project_point()
        {
            Project();
            string file = Path.GetTempFileName();
            try
            {
                // Writes straight to the given path, with no dialog.
                w.exporter_points(file);
                string[] lines = File.ReadAllLines(file);
                // One header row plus A, E and S: each of the coil's two points gets a row, and
                // the coil itself gets none.
                Assert.Equal(4, lines.Length);
                Assert.StartsWith("Point;T [°C];HR [%];x [g/kg]", lines[0]);
                Assert.Equal(new[] { "A", "E", "S" }, lines.Skip(1).Select(l => l.Split(';')[0]));
                PointHR a = new PointHR("A", 25, 50, 101325);
                // The expected row is built from a fresh point at 101 325 Pa: T and HR with one
                // decimal, x in g/kg and h with two, vs with four, tr and th with one, and the
                // pressure last. Both sides format with the same culture.
                Assert.Equal("A;25.0;50.0;" + (a.x * 1000).ToString("f2") + ";" + a.h.ToString("f2") + ";" + a.vs.ToString("f4") + ";" + a.tr.ToString("f1") + ";" + a.th.ToString("f1") + ";101325", lines[1]);
                // The third data row is the outlet S, at 30 °C.
                Assert.Equal("30.0", lines[3].Split(';')[1]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Effacer_le_graphique_empties_the_project_and_keeps_the_diagram()
        {
            // With the project empty, this count is the diagram alone.
            int diagram = w.zg1.GraphPane.CurveList.Count;
            Project();
            // Names are put into the combos directly, so the test also checks that clearing
            // empties the combos.
            Psychro.pt.ComboBoxP_Nom.Items.Add("A");
            Psychro.BCForm.ComboBC.Items.Add("BC1");
            Ui.Click(w, "toolStripButtonEffacerGraph");
            Assert.Empty(Psychro.pt.Points);
            Assert.Empty(Psychro.BCForm.Batteries);
            Assert.Empty(Psychro.pt.ComboBoxP_Nom.Items);
            Assert.Empty(Psychro.BCForm.ComboBC.Items);
            Assert.Equal(diagram, w.zg1.GraphPane.CurveList.Count);
            Assert.True(w.zg1.GraphPane.CurveList.IndexOfTag("A") < 0);
        }

        [Fact]
        public void Zoom_100_and_the_cursor_read_out_use_the_start_range()
        {
            Scale x = w.zg1.GraphPane.XAxis.Scale, y = w.zg1.GraphPane.YAxis.Scale;
            // Moves both scales to a range away from the starting one.
            x.Min = 10; x.Max = 20; y.Min = 5; y.Max = 8;
            Ui.Click(w, "ZoomButton");
            // Zoom 100 must return to the starting range: x from -5 to 45, y from 0 to 20.
            Assert.Equal(new[] { -5.0, 45, 0, 20 }, new[] { x.Min, x.Max, y.Min, y.Max });

            RectangleF chart = w.zg1.GraphPane.Chart.Rect;
            // With the starting range, the middle of the chart rectangle maps to x = (-5 + 45) / 2
            // = 20 and y = (0 + 20) / 2 = 10.
            PointF middle = new PointF(chart.Left + chart.Width / 2, chart.Top + chart.Height / 2);
            // Calls the handler directly with a mouse event at that pixel. The read-out has the
            // form "(x,y)" and is parsed on the next line.
            Ui.Call(w, "zg1_MouseMoveEvent_1", w.zg1, new MouseEventArgs(MouseButtons.None, 0, (int)middle.X, (int)middle.Y, 0));
            string[] xy = Ui.Field<ToolStripStatusLabel>(w, "toolStripStatusXY").Text.Trim('(', ')').Split(',');
            Assert.InRange(double.Parse(xy[0]), 19.8, 20.2);
            Assert.InRange(double.Parse(xy[1]), 9.9, 10.1);
        }

        [Fact]
        public void Aide_starts_the_browser_found_on_the_path()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // Walks up from the test output folder until it finds a folder that holds "stubs".
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs);
            try
            {
                // With PATH pointing nowhere, no browser can be started and the help button
                // throws.
                Environment.SetEnvironmentVariable("PATH", "/nonexistent");
                Assert.ThrowsAny<Exception>(() => Ui.Click(w, "toolStripButtonAide"));
                // Puts the stubs folder first on PATH, with the ':' separator, so a stub browser
                // is found and the click returns normally.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + ":" + path);
                Ui.Click(w, "toolStripButtonAide");
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
