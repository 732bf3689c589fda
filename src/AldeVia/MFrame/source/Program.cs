/*
 * Starts the WinForms application. It loads the model first, then runs the main form built from
 * it.
 */
using System;
using System.Windows.Forms;
using MFrame.Core;

namespace MFrame
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both style settings must be made before any form or control is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainModel mainModel = new MainModel();
            // The model is loaded before MainForm is constructed, because its constructor builds
            // the menus, toolbar, status bar and modules from the loaded lists at once.
            mainModel.Load();
            Application.Run(new MainForm(mainModel));
        }
    }
}
