using System;
using System.Windows.Forms;

namespace BelteRen
{
    static class Program
    {
        /// <summary>
        /// The main entry point: shows the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
