/*
 * Starts the Windows Forms application with FormAutoris as the main form; the program ends when
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace FTP_doc
{
    internal static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormAutoris());
        }
    }
}
