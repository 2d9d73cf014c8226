/*
 * Starts the Windows Forms application with visual styles enabled and runs a Startmaske form as
 * its main window.
 */
using System;
using System.Windows.Forms;
using IgesViewer;

namespace viewer
{

    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Startmaske());
        }
    }
}
