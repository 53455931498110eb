using System;
using System.Windows.Forms;

namespace ECE_Serial_Loader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ECE_Serial_Loader_Form());
        }
    }
}
