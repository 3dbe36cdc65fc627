/*
 * Starts the form with a new MLTool.FormMain as frmMain, set before Run so that Load can read its
 * data folder.
 */
using System;
using System.Windows.Forms;

namespace MakeXML
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMakeXML() { frmMain = new MLTool.FormMain() });
        }
    }
}
