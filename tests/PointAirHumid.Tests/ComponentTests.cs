/*
 * Drives each component form through Ui the way a user does: open it at an altitude, type grid
 * cells, press Calculer and then Valider. Each test then reads back the stored object, the combo
 * of names and the chart curves tagged with the component's name. Components() describes the six
 * forms that share this pattern as data, so the generic tests loop over them, while the remaining
 * tests check one form's physics against values recomputed from PointHR. The forms are static
 * members of Psychro and keep their lists between tests, so only effacer_tout, called by Ui.Start
 * for each test, clears them.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using air_humide;

namespace PointAirHumid.Tests
{
    /// <summary>
    /// The component jobs, each through its form as the program joins it: the main window
    /// loaded as Psychro.grf, the static form opened at the site altitude, cells filled and the
    /// toolbar clicked.
    /// </summary>
    public class ComponentTests
    {
        /// <summary>
        /// A new class instance is made for each test, so Start clears the shared project before
        /// every test.
        /// </summary>
        readonly Psychro w = Ui.Start();

        /// <summary>
        /// A component counts as drawn only when both a curve and a graph object carry its name as
        /// tag; Effacer must remove both.
        /// </summary>
        bool Drawn(string name)
        {
            return w.zg1.GraphPane.CurveList.IndexOfTag(name) >= 0 && w.zg1.GraphPane.GraphObjList.IndexOfTag(name) >= 0;
        }

        /// <summary>
        /// Picks an existing name through SelectedItem, as a user choosing from the list does,
        /// whereas Validate types a new name into Text.
        /// </summary>
        static void Select(ToolStripComboBox combo, string name)
        {
            combo.SelectedItem = name;
        }

        /// <summary>A component form with its list, its name combo, and the cells that make one.</summary>
        class Component
        {
            public Form F;
            public ArrayList List;
            public ToolStripComboBox Combo;
            public Type Type;
            /// <summary>
            /// Valider defaults to the button name that the point form spells
            /// toolStripButtonValider. Pick names the grid double-click handler and stays null for
            /// a form without a picker. Computed names the field that holds the last calculated
            /// component.
            /// </summary>
            public string Valider = "toolStripButtonValidate", Pick, Computed;
            /// <summary>
            /// Flat (row, column, value) triples for Ui.Fill: Inputs makes a whole component, and
            /// Change alters one cell so that a second Valider redraws with another value.
            /// </summary>
            public object[] Inputs, Change;
        }

        /// <summary>
        /// Grid rows are quantities and columns are points: row 0 holds names, row 3 temperature,
        /// row 4 relative humidity, row 12 the volume flows of a mix and row 13 the flow of the
        /// other components. Column 1 is the inlet, column 2 the outlet, column 3 the mix point or
        /// the ADP. For example, 3, 1, 25 and 4, 1, 50 type an inlet at 25 °C and 50 %.
        /// </summary>
        static Component[] Components()
        {
            return new[]
            {
                new Component { F = Psychro.pt, List = Psychro.pt.Points, Combo = Psychro.pt.ComboBoxP_Nom, Type = typeof(PointHR), Valider = "toolStripButtonValider",
                    Inputs = new object[] { 3, 1, 25, 4, 1, 50 }, Change = new object[] { 3, 1, 26 } },
                new Component { F = Psychro.MForm, List = Psychro.MForm.Melanges, Combo = Psychro.MForm.ComboBoxM_Nom, Type = typeof(Melange),
                    Inputs = new object[] { 0, 1, "P1", 3, 1, 30, 4, 1, 50, 12, 1, 2000, 0, 2, "P2", 3, 2, 10, 4, 2, 80, 12, 2, 1000, 0, 3, "PM" }, Change = new object[] { 3, 1, 31 } },
                new Component { F = Psychro.BCForm, List = Psychro.BCForm.Batteries, Combo = Psychro.BCForm.ComboBC, Type = typeof(BatterieChaude), Pick = "PBC_MouseDoubleClick", Computed = "BatC",
                    Inputs = new object[] { 0, 1, "E", 3, 1, 10, 4, 1, 80, 0, 2, "S", 3, 2, 30, 13, 1, 3600 }, Change = new object[] { 3, 2, 35 } },
                new Component { F = Psychro.BFForm, List = Psychro.BFForm.Batteries, Combo = Psychro.BFForm.ComboBoxBF_Nom, Type = typeof(BatterieFroide), Pick = "PBF_MouseDoubleClick", Computed = "BatF",
                    Inputs = new object[] { 0, 1, "E", 3, 1, 30, 4, 1, 50, 0, 2, "S", 3, 2, 14, 0, 3, "ADP", 3, 3, 8, 13, 1, 5000 }, Change = new object[] { 3, 2, 15 } },
                new Component { F = Psychro.HForm, List = Psychro.HForm.Hums, Combo = Psychro.HForm.ComboHum, Type = typeof(Humidificateur), Pick = "PHU_MouseDoubleClick", Computed = "HUM",
                    Inputs = new object[] { 0, 1, "E", 3, 1, 20, 4, 1, 30, 0, 2, "S", 4, 2, 60, 13, 1, 3000 }, Change = new object[] { 4, 2, 65 } },
                new Component { F = Psychro.LForm, List = Psychro.LForm.Laveurs, Combo = Psychro.LForm.ComboLav, Type = typeof(Laveur), Pick = "PLA_MouseDoubleClick", Computed = "LAV",
                    Inputs = new object[] { 0, 1, "E", 3, 1, 30, 4, 1, 30, 0, 2, "S", 4, 2, 80, 13, 1, 5000 }, Change = new object[] { 4, 2, 85 } },
            };
        }

        /// <summary>
        /// Reads the public field name by reflection, so it works for any type in a component list.
        /// </summary>
        static string Name(object o)
        {
            return (string)o.GetType().GetField("name").GetValue(o);
        }

        /// <summary>
        /// Counts curves rather than testing for one, so a redraw that adds a second curve instead
        /// of replacing the first shows up.
        /// </summary>
        int Curves(string name)
        {
            return w.zg1.GraphPane.CurveList.Count(c => name.Equals(c.Tag));
        }

        /// <summary>
        /// Valider stores the component computed by Calculer under the name typed into the combo.
        /// </summary>
        void Validate(Component c, string name)
        {
            c.Combo.Text = name;
            Ui.Click(c.F, "toolStripButtonCalculer");
            Ui.Click(c.F, c.Valider);
        }

        [Fact]
        public void Every_form_lists_each_stored_name_even_one_that_starts_another()
        {
            foreach (Component c in Components())
            {
                foreach (string name in new[] { "X10", "X1" })
                {
                    // Built with the parameterless constructor and named by reflection, bypassing
                    // the form, so only the form's Load fills the combo.
                    object o = Activator.CreateInstance(c.Type);
                    c.Type.GetField("name").SetValue(o, name);
                    c.List.Add(o);
                }
                // Forms opened in an earlier loop turn already have a handle, so Ui.Open runs
                // OnLoad again and the combo is refilled from the list.
                Ui.Open(c.F);
                // Both names must appear in list order, even though "X1" is the start of "X10".
                Assert.Equal(new[] { "X10", "X1" }, c.Combo.Items.Cast<string>());
            }
        }

        [Fact]
        public void Valider_and_Effacer_keep_the_list_the_names_and_the_chart_in_step()
        {
            foreach (Component c in Components())
            {
                // Clears the project on each turn, so only this form's components are present.
                w.effacer_tout();
                Ui.Open(c.F);
                Ui.Fill(c.F, c.Inputs);
                Validate(c, "X10");
                Validate(c, "X1");          // a new name that starts a listed one

                // redrawn with another value, X10 goes to the end of the list, not of the combo
                Select(c.Combo, "X10");
                // Change alters a single cell so that X10 is recomputed with another value.
                Ui.Fill(c.F, c.Change);
                Validate(c, "X10");
                // Effacer at this point gives exactly one message, the one asking for a selection,
                // and removes nothing.
                var messages = Ui.Modal(() => Ui.Click(c.F, "toolStripButtonEffacer"));
                Assert.StartsWith("Il faut préalablement sélectionner", Assert.Single(messages));
                Select(c.Combo, "X1");
                // Traced: the list starts as X10, X1; revalidating X10 gives X1, X10; revalidating
                // X1 gives X10, X1.
                Validate(c, "X1");
                Assert.Equal(new[] { "X10", "X1" }, c.List.Cast<object>().Select(Name));
                // Each name has exactly one curve, so a redraw replaces the old curve.
                Assert.Equal(new[] { 1, 1 }, new[] { Curves("X10"), Curves("X1") });

                // after a new altitude the chart is empty: Effacer forgets X10 once, and X1 stays
                Ui.Modal(() => Ui.Call(w, "toolStripButtonAltitude_Click", null, EventArgs.Empty), d => Ui.Click(d, "Validerbutton"));
                Select(c.Combo, "X10");
                // The first Effacer of X10 shows one dialog and removes it from the list and the
                // combo. The second Effacer then finds no selection and only asks for one.
                Assert.Single(Ui.Modal(() => Ui.Click(c.F, "toolStripButtonEffacer")));
                messages = Ui.Modal(() => Ui.Click(c.F, "toolStripButtonEffacer"));
                Assert.StartsWith("Il faut préalablement sélectionner", Assert.Single(messages));
                Assert.Equal(new[] { "X1" }, c.List.Cast<object>().Select(Name));
                Assert.Equal(new[] { "X1" }, c.Combo.Items.Cast<string>());
            }
        }

        static PointHR Inlet(Component c)
        {
            // Computed names the form's last calculated component; its PE field is the inlet
            // point, read by reflection.
            object o = Ui.Field<object>(c.F, c.Computed);
            return (PointHR)o.GetType().GetField("PE").GetValue(o);
        }

        /// <summary>
        /// Column 1 picks the inlet and column 2 the outlet. The handler gets a left double-click,
        /// and the project-points dialog it opens is answered by focusing the first listed point
        /// and pressing Valider.
        /// </summary>
        static void Pick(Component c, int column)
        {
            DataGridView grid = Ui.Grid(c.F);
            grid.CurrentCell = grid.Rows[0].Cells[column];
            // The picker form is the static Psychro.Pt_Proj, so the answer works on it directly
            // rather than on the dialog form handed in.
            Ui.Modal(() => Ui.Call(c.F, c.Pick, grid, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)), d =>
            {
                Psychro.Pt_Proj.PointslistView.Items[0].Focused = true;
                Ui.Click(Psychro.Pt_Proj, "Validerbutton");
            });
        }

        [Fact]
        public void A_point_picked_for_the_outlet_is_no_inlet_and_typing_replaces_a_picked_inlet()
        {
            // The only project point, A, is at 25 °C, which differs from every typed inlet
            // temperature (10, 30, 20, 30), so a picked inlet can be told apart.
            Psychro.pt.Points.Add(new PointHR("A", 25, 50, 101325));
            foreach (Component c in Components().Where(k => k.Pick != null))
            {
                Ui.Open(c.F);
                Ui.Fill(c.F, c.Inputs);
                Ui.Click(c.F, "toolStripButtonCalculer");
                double typed = Inlet(c).t;

                // Picking a point for the outlet column must leave the typed inlet temperature
                // unchanged.
                Pick(c, 2);
                Ui.Click(c.F, "toolStripButtonCalculer");
                Assert.Equal(typed, Inlet(c).t);

                Pick(c, 1);
                Ui.Click(c.F, "toolStripButtonCalculer");
                // Same, not equal: the picked inlet is the project's own PointHR object.
                Assert.Same(Psychro.pt.Points[0], Inlet(c));
                // Typing a temperature into the inlet column must replace the picked point with a
                // typed one at 35 °C.
                Ui.Fill(c.F, 3, 1, 35);
                Ui.Click(c.F, "toolStripButtonCalculer");
                Assert.Equal(35, Inlet(c).t);
            }
        }

        [Fact]
        public void Point_is_computed_at_the_site_pressure_from_the_first_calculation()
        {
            // Opened at 1000 m, so the very first Calculer must already use pression(1000), about
            // 89 875 Pa.
            PointForm f = Ui.Open(Psychro.pt, 1000);
            Ui.Fill(f, 3, 1, 25, 4, 1, 50);
            f.ComboBoxP_Nom.Text = "A";
            Ui.Click(f, "toolStripButtonCalculer");
            Assert.Equal(f.pression(1000), f.Point.p, 6);
            Assert.InRange(f.Point.p, 89850, 89900);

            Ui.Click(f, "toolStripButtonValider");
            Assert.Equal("A", f.Points.Cast<PointHR>().Single().name);
            Assert.True(Drawn("A"));
        }

        [Fact]
        public void Melange_gives_the_mass_weighted_mix_and_Effacer_removes_it()
        {
            MForm f = Ui.Open(Psychro.MForm);
            Ui.Fill(f, 0, 1, "P1", 3, 1, 30, 4, 1, 50, 12, 1, 2000,
                       0, 2, "P2", 3, 2, 10, 4, 2, 80, 12, 2, 1000, 0, 3, "PM");
            f.ComboBoxM_Nom.Text = "M1";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");

            Melange m = f.Melanges.Cast<Melange>().Single();
            PointHR p1 = new PointHR("", 30, 50, 101325), p2 = new PointHR("", 10, 80, 101325);
            // Dry-air mass flow in kg/s is the volume flow in m3/h divided by (specific volume ×
            // 3600). The mix temperature and humidity ratio are the averages weighted by these
            // flows, and row 13 of column 3 shows m1 + m2.
            double m1 = 2000 / (p1.vs * 3600), m2 = 1000 / (p2.vs * 3600);
            Assert.Equal((m1 * 30 + m2 * 10) / (m1 + m2), m.PM.t, 6);
            Assert.Equal((m1 * p1.x + m2 * p2.x) / (m1 + m2), m.PM.x, 8);
            Assert.Equal(m1 + m2, Ui.Cell(f, 13, 3), 2);
            Assert.True(Drawn("M1"));

            // Effacer must take away exactly four graph objects along with the mix's curve.
            int texts = w.zg1.GraphPane.GraphObjList.Count;
            Select(f.ComboBoxM_Nom, "M1");
            Ui.Click(f, "toolStripButtonEffacer");
            Assert.Empty(f.Melanges);
            Assert.False(Drawn("M1"));
            Assert.Equal(texts - 4, w.zg1.GraphPane.GraphObjList.Count);
        }

        [Fact]
        public void Batterie_chaude_heats_at_constant_humidity_ratio()
        {
            BCForm f = Ui.Open(Psychro.BCForm);
            Ui.Fill(f, 0, 1, "E", 3, 1, 10, 4, 1, 80, 0, 2, "S", 3, 2, 30, 13, 1, 3600);
            f.ComboBC.Text = "BC1";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");

            BatterieChaude b = f.Batteries.Cast<BatterieChaude>().Single();
            Assert.Equal(30, b.PS.t, 6);
            Assert.Equal(b.PE.x, b.PS.x, 9);
            // A flow of 3600 m3/h gives 1 / vs kg/s of dry air, and the power is that times the
            // enthalpy rise (kJ/kg), so it is positive for heating.
            Assert.Equal(3600 / (b.PE.vs * 3600) * (b.PS.h - b.PE.h), b.Puissance_totale, 6);
            Assert.True(b.Puissance_totale > 0);
            Assert.True(Drawn("BC1"));
        }

        [Fact]
        public void Batterie_froide_dries_toward_the_ADP_unless_the_air_is_drier()
        {
            BFForm f = Ui.Open(Psychro.BFForm);
            Ui.Fill(f, 0, 1, "E", 3, 1, 30, 4, 1, 50, 0, 2, "S", 3, 2, 14, 0, 3, "ADP", 3, 3, 8, 13, 1, 5000);
            f.ComboBoxBF_Nom.Text = "BF1";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");

            BatterieFroide b = (BatterieFroide)f.Batteries[0];
            // The ADP is saturated air, so its relative humidity is 100.
            Assert.Equal(100, b.ADP.hr);
            // Efficiency (30 - 14) / (30 - 8) = 16 / 22 ≈ 0.727. The outlet humidity ratio moves
            // the same fraction from the inlet toward the ADP.
            Assert.Equal((30 - 14) / (30.0 - 8), b.Efficacite, 9);
            Assert.Equal(b.PE.x - b.Efficacite * (b.PE.x - b.ADP.x), b.PS.x, 9);
            // Both powers are negative, and the total is lower than the sensible part because
            // water is removed as well.
            Assert.True(b.Puissance_totale < b.Puissance_sensible && b.Puissance_sensible < 0);
            Assert.True(Drawn("BF1"));
            // The curve runs through three points: inlet, outlet and ADP.
            Assert.Equal(3, w.zg1.GraphPane.CurveList[w.zg1.GraphPane.CurveList.IndexOfTag("BF1")].Points.Count);

            // inlet drier than the ADP: cooled without drying, drawn without the ADP
            Ui.Fill(f, 4, 1, 10);
            // At 10 % the inlet is drier than the ADP, so BF2 keeps the inlet humidity ratio and
            // its curve has two points.
            f.ComboBoxBF_Nom.Text = "BF2";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");
            b = (BatterieFroide)f.Batteries[1];
            Assert.Equal(b.PE.x, b.PS.x, 12);
            Assert.Equal(2, w.zg1.GraphPane.CurveList[w.zg1.GraphPane.CurveList.IndexOfTag("BF2")].Points.Count);

            // surface warmer than the outlet: a message, and nothing computed
            Ui.Fill(f, 3, 3, 20);
            // A 20 °C surface is warmer than the 14 °C outlet, so Calculer shows one message and
            // BatF still refers to BF2.
            var messages = Ui.Modal(() => Ui.Click(f, "toolStripButtonCalculer"));
            Assert.Equal(new[] { "la température de surface de la batterie est incohérente" }, messages);
            Assert.Same(b, f.BatF);
            Assert.Equal(2, f.Batteries.Count);

            // nor stored under a new name, and a listed coil stays as it was
            f.ComboBoxBF_Nom.Text = "BF3";
            // After the failed Calculer, Valider under the new name shows one message and stores
            // nothing.
            Assert.Single(Ui.Modal(() => Ui.Click(f, "toolStripButtonValidate")));
            Assert.Equal(2, f.Batteries.Count);
            Assert.DoesNotContain("BF3", f.ComboBoxBF_Nom.Items.Cast<string>());
            Select(f.ComboBoxBF_Nom, "BF1");
            Ui.Fill(f, 3, 3, 20);
            // The same holds for a listed coil: one message, both coils kept, and BF1 still drawn.
            Assert.Single(Ui.Modal(() => Ui.Click(f, "toolStripButtonValidate")));
            Assert.Equal(new[] { "BF1", "BF2" }, f.Batteries.Cast<BatterieFroide>().Select(k => k.name).OrderBy(n => n));
            Assert.True(Drawn("BF1"));
        }

        [Fact]
        public void Humidificateur_vapeur_adds_steam_at_the_inlet_temperature()
        {
            HForm f = Ui.Open(Psychro.HForm);
            Ui.Fill(f, 0, 1, "E", 3, 1, 20, 4, 1, 30, 0, 2, "S", 4, 2, 60, 13, 1, 3000);
            f.ComboHum.Text = "H1";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");

            Humidificateur h = f.Hums.Cast<Humidificateur>().Single();
            // Steam leaves the temperature at the 20 °C inlet value while the humidity rises to
            // the 60 % typed at row 4, column 2.
            Assert.Equal(20, h.PS.t);
            Assert.Equal(60, h.PS.hr);
            // Row 15, column 1 shows the steam flow per hour: the dry-air mass flow 3000 / (vs ×
            // 3600) kg/s times the rise in humidity ratio times 3600.
            Assert.Equal(3000 / (h.PE.vs * 3600) * (h.PS.x - h.PE.x) * 3600, Ui.Cell(f, 15, 1), 2);
            Assert.True(h.Debit_vapeur > 0);
            Assert.True(Drawn("H1"));
        }

        [Fact]
        public void Laveur_humidifies_along_the_inlet_enthalpy_and_Effacer_removes_it()
        {
            LForm f = Ui.Open(Psychro.LForm);
            Ui.Fill(f, 0, 1, "E", 3, 1, 30, 4, 1, 30, 0, 2, "S", 4, 2, 80, 13, 1, 5000);
            f.ComboLav.Text = "L1";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");

            Laveur l = f.Laveurs.Cast<Laveur>().Single();
            // The washer follows the inlet enthalpy, so inlet and outlet h agree to four places.
            Assert.Equal(l.PE.h, l.PS.h, 4);
            Assert.Equal(80, l.PS.hr);
            Assert.InRange(l.PS.t, 19, 21);
            // Row 15, column 1 shows the water flow per hour, Debit_eau × 3600.
            Assert.Equal(l.Debit_eau * 3600, Ui.Cell(f, 15, 1), 2);
            // Evaporating water cools the air, so the sensible power is negative.
            Assert.True(l.Debit_eau > 0 && l.Puissance_sensible < 0);
            Assert.True(Drawn("L1"));

            Select(f.ComboLav, "L1");
            Ui.Click(f, "toolStripButtonEffacer");
            Assert.Empty(f.Laveurs);
            Assert.False(Drawn("L1"));
            // Effacer also removes the name from the combo.
            Assert.Empty(f.ComboLav.Items);
        }

        [Fact]
        public void CTA_chains_its_components_into_their_own_forms()
        {
            // Column 1 is the inlet (30 °C, 50 %, 5000 at row 13). Column 2 is S1 at 14 °C with 8
            // at row 14, the coil surface temperature. S2 is at 20 °C and S3 at 50 %.
            CTAForm f = Ui.Open(Psychro.CTAForm);
            Ui.Fill(f, 0, 1, "E", 3, 1, 30, 4, 1, 50, 13, 1, 5000,
                       0, 2, "S1", 3, 2, 14, 14, 2, 8, 0, 3, "S2", 3, 3, 20, 0, 4, "S3", 4, 4, 50);
            f.ComboCTA.Text = "CTA1";
            Ui.Click(f, "toolStripButtonCalculer");
            Ui.Click(f, "toolStripButtonValidate");

            BatterieFroide bf = Psychro.BFForm.Batteries.Cast<BatterieFroide>().Single();
            BatterieChaude bc = Psychro.BCForm.Batteries.Cast<BatterieChaude>().Single();
            Humidificateur h = Psychro.HForm.Hums.Cast<Humidificateur>().Single();
            // The CTA stores its parts in the cooling-coil, heating-coil and humidifier forms,
            // named after the CTA with a suffix each.
            Assert.Equal(new[] { "CTA1-BF", "CTA1-BC", "CTA1-HUM" }, new[] { bf.name, bc.name, h.name });
            // Parts are chained by sharing point objects: each outlet is the next part's inlet
            // itself.
            Assert.Same(bf.PS, bc.PE);
            Assert.Same(bc.PS, h.PE);
            Assert.Equal(new[] { 14.0, 20.0, 50.0 }, new[] { bf.PS.t, bc.PS.t, h.PS.hr });
            Assert.True(bf.Puissance_totale < 0 && bc.Puissance_totale > 0);
            // Row 17, column 1 shows the sum of the three powers.
            Assert.Equal(bf.Puissance_totale + bc.Puissance_totale + h.Puissance_totale, Ui.Cell(f, 17, 1), 2);
            Assert.True(Drawn("CTA1-BF") && Drawn("CTA1-BC") && Drawn("CTA1-HUM"));

            // surface warmer than the cooling-coil outlet: a message, and nothing computed
            Ui.Fill(f, 14, 2, 16);
            // Changing the surface to 16 °C, above the 14 °C outlet, must give one message and
            // leave f.BF and the cooling-coil list as they were.
            var messages = Ui.Modal(() => Ui.Click(f, "toolStripButtonCalculer"));
            Assert.Equal(new[] { "la température de surface de la batterie est incohérente" }, messages);
            Assert.Same(bf, f.BF);
            Assert.Single(Psychro.BFForm.Batteries);
        }

        [Fact]
        public void Points_du_projet_lists_every_point_and_hands_the_chosen_one_to_a_form()
        {
            // One point and one coil give the picker three points in list order: A, then the
            // coil's E and S.
            Psychro.pt.Points.Add(new PointHR("A", 25, 50, 101325));
            Psychro.BCForm.Batteries.Add(new BatterieChaude(new PointHR("E", 10, 80, 101325), 30, 3600));
            Psychro.BCForm.Batteries.Cast<BatterieChaude>().Single().PS.Set_Name("S");

            MForm f = Ui.Open(Psychro.MForm);
            DataGridView grid = Ui.Grid(f);
            grid.CurrentCell = grid.Rows[0].Cells[1];
            string[] listed = null;
            // The handler gets cell arguments (column 1, row 0), the first point column. The
            // dialog is answered by focusing the third item, S.
            Ui.Modal(() => Ui.Call(f, "PM_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0)), d =>
            {
                ListView list = Psychro.Pt_Proj.PointslistView;
                listed = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                list.Items[2].Focused = true;
                Ui.Click(Psychro.Pt_Proj, "Validerbutton");
            });
            Assert.Equal(new[] { "A", "E", "S" }, listed);
            // After Valider the picker reports a choice and holds the chosen point in P.
            Assert.True(Psychro.Pt_Proj.choisi);
            Assert.Equal("S", Psychro.Pt_Proj.P.name);

            // Types the second point and both flows (row 12, columns 1 and 2), so the mix can be
            // calculated with the picked first point.
            Ui.Fill(f, 0, 2, "P2", 3, 2, 30, 4, 2, 30, 12, 1, 1000, 12, 2, 1000, 0, 3, "PM");
            f.ComboBoxM_Nom.Text = "M2";
            Ui.Click(f, "toolStripButtonCalculer");
            // P1 took the picked S, with its 30 °C and its humidity ratio.
            Assert.Equal(30, f.Mel.P1.t, 6);
            Assert.Equal(Psychro.Pt_Proj.P.x, f.Mel.P1.x, 9);
        }
    }
}
