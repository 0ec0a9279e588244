/*
 * Creates a folder under AppData first, then runs Form1 on an STA thread with visual styles
 * enabled until the form closes.
 */
using System;
using System.Windows.Forms;

namespace Instalator
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            CreateUserAppDataPath();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());           
        }

        private static void CreateUserAppDataPath()
        {
            new UserAppDataPath().Create();
        }


    }


}
