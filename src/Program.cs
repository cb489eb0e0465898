using System;
using System.Windows.Forms;

namespace GalteRex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. A .vpf path may be given as the first argument.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
