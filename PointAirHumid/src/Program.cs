/*
 * Entry point: runs the Psychro form on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace PointAirHumid
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Psychro());
        }
    }
}
