using System;
using System.Windows.Forms;

namespace RALVOTRO
{
    /// <summary>
    /// Entry point. It starts the Windows Forms message loop on the Home form.
    /// </summary>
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
            Application.Run(new Home());

        }
    }
}
