/*
 * Starts the Windows Forms application: enables visual styles, clears the database, then runs the
 * main form until it closes.
 */
using System;
using System.Windows.Forms;
using Calvelin.Scaner.SS;

namespace BC125AT_SS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Database.Clear();
            Application.Run(new MainForm());
        }
    }
}
