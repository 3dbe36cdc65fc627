/*
 * Starts the Windows Forms application on a single-threaded apartment thread and runs FormMain as
 * the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace MLTool
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain ());
        }
    }
}
