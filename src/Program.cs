using System;
using System.Windows.Forms;

namespace VigiaWS
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Blocks until the Vigia window is closed, after which the process exits.
            Application.Run(new Vigia());
        }

    }
}
