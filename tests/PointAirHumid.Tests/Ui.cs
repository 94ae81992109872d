using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PointAirHumid.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: the main window loaded as Psychro.grf,
    /// component forms shown without blocking, cells filled, toolbar buttons clicked, and any
    /// modal dialog answered by the test itself.
    /// </summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A loaded main window with an empty project, as at start.</summary>
        public static Psychro Start()
        {
            if (Psychro.grf == null)
            {
                Psychro.grf = new Psychro();
                Psychro.grf.Show();
            }
            Psychro.grf.effacer_tout();
            return Psychro.grf;
        }

        /// <summary>Opens a component form at the site altitude; Load runs each time, as with ShowDialog.</summary>
        public static T Open<T>(T form, double altitude = 0) where T : Form
        {
            form.GetType().GetMethod("SetAltitude").Invoke(form, new object[] { altitude });
            if (form.IsHandleCreated) typeof(Form).GetMethod("OnLoad", Private).Invoke(form, new object[] { EventArgs.Empty });
            else form.Show();
            return form;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Private | BindingFlags.Public).GetValue(o);
        }

        public static DataGridView Grid(Form f)
        {
            return All(f).OfType<DataGridView>().First();
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control d in All(k)) yield return d;
            }
        }

        /// <summary>Types into cells given as (row, column, value), as a user does: a cell that refuses the keyboard fails.</summary>
        public static void Fill(Form f, params object[] cells)
        {
            DataGridView g = Grid(f);
            for (int i = 0; i < cells.Length; i += 3)
            {
                g.CurrentCell = g.Rows[(int)cells[i]].Cells[(int)cells[i + 1]];
                Assert.True(g.BeginEdit(true), "cell " + cells[i] + "," + cells[i + 1] + " can't be typed into");
                g.EditingControl.Text = Convert.ToString(cells[i + 2]);
                Assert.True(g.EndEdit());
            }
        }

        public static double Cell(Form f, int row, int col)
        {
            return Convert.ToDouble(Grid(f).Rows[row].Cells[col].Value);
        }

        public static void Click(object form, string button)
        {
            object b = form.GetType().GetField(button, Private | BindingFlags.Public).GetValue(form);
            if (b is ToolStripItem) ((ToolStripItem)b).PerformClick();
            else ((Button)b).PerformClick();
        }

        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, Private | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>
        /// Runs act; each modal dialog it opens is handed to answer (by default closed), so
        /// nothing waits on a person. Returns the text of the dialogs seen.
        /// </summary>
        public static List<string> Modal(Action act, Action<Form> answer = null)
        {
            var seen = new List<string>();
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (known.Contains(f) || !f.Visible) continue;
                    known.Add(f);
                    // a message box draws its text itself: it is read from the form's field
                    FieldInfo text = f.GetType().GetField("msgbox_text", Private);
                    seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    if (answer != null) answer(f); else f.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }
}
