using System;
using System.Windows.Forms;

namespace JalviRix
{
    static class Program
    {
        /// <summary>
        /// Opens the main window, on the file named by the first argument when there is one.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CYBENIAFrmMain(args.Length > 0 ? args[0] : null));
        }
    }
}
