using System;
using System.Windows.Forms;
using App.Contracts;

namespace Launcher
{
    internal static class Program
    {
        /// <summary>
        /// Loads the settings, runs the main window and saves the settings after it closes.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            AppData.Load();
            Application.Run(new MainForm());
            AppData.Initialize();
        }
    }
}
