// Stand-in for InfoMaster.exe, the outside program that the settings dialog (データ表示設定) starts
// with 起動確認. It can't be had here: this plain window only says what it is and shows the
// arguments and the folder it was started with.
using System;
using System.Windows.Forms;

namespace InfoMaster
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "InfoMaster (stand-in)";
            form.ClientSize = new System.Drawing.Size(480, 120);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "InfoMaster の代わりのプログラムです (stand-in)\n引数: " + string.Join(" ", args) + "\nフォルダ: " + Environment.CurrentDirectory;
            form.Controls.Add(label);
            Application.Run(form);
        }
    }
}
