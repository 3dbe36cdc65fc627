/*
 * Dialog for editing FormMain's grid column settings, PDF format and InfoMaster path. On Load it
 * reads DgvDispCond, PdfWithPic and InfMstPath from frmMain, and on FormClosing it writes the
 * edited values back. frmMain must therefore be assigned before the form is shown. The grid has
 * one row, and each checkbox column stands for one DGVini entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MLTool
{
    public partial class FormVisiblSet : Form
    {
        private List<DGVini> dgvDispCond = new List<DGVini>();
        public FormMain frmMain;

        public FormVisiblSet()
        {
            InitializeComponent();
        }
        // ========================================
        // 画面ロード
        // ========================================
        private void FormVisiblSet_Load(object sender, EventArgs e)
        {
            // This assigns the same list object, so the DGVini entries changed in GetDgvVisNow are
            // FormMain's own entries.
            dgvDispCond = frmMain.DgvDispCond;
            // SetDgvRow writes into row 0, so that row has to exist first.
            dgvVis.Rows.Add();
            SetDgvRow();
            if (frmMain.PdfWithPic) rdoWithPic.Checked = true;
            else rdoText.Checked = true;
            //InfoMasterパス
            txtIMpath.Text = frmMain.InfMstPath;
        }

        /// <summary>
        /// Entry i of the list drives column i. The list must have no more entries than the grid's
        /// 13 designer columns. Columns past the list's end keep their designer headers.
        /// </summary>
        private void SetDgvRow()
        {
            int i = 0;
            foreach (DGVini ini in dgvDispCond)
            {
                dgvVis.Columns[i].Width = 60;
                dgvVis.Columns[i].HeaderText = ini.dgvHead; // header
                dgvVis.Columns[i].DisplayIndex = ini.dgvIndex; // 表示順
                dgvVis[i, 0].Value = ini.dgvVisible; // チェックボックス
                // The path entry stays in the list but is never shown for editing.
                if (ini.dgvHead == "パス") dgvVis.Columns[i].Visible = false;
                i++;
            }
        }

        private void FormVisiblSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmMain.DgvDispCond = GetDgvVisNow();
            if (rdoWithPic.Checked) frmMain.PdfWithPic = true;
            else frmMain.PdfWithPic = false;

            frmMain.InfMstPath = txtIMpath.Text;
        }

        /// <summary>
        /// Columns are matched to entries by header text, so extra designer columns with no
        /// matching entry are skipped. The result keeps column order, not display order.
        /// </summary>
        private List<DGVini> GetDgvVisNow()
        {
            List<DGVini> tmpList = new List<DGVini>();
            DGVini ini;
            int displayIndex;
            for (int col = 0; col < dgvVis.Columns.Count; col++)
            {
                // retrieve DGVini object from List by header
                ini = dgvDispCond.Find(n => n.dgvHead == dgvVis.Columns[col].HeaderText);
                if (ini == null)
                    continue;
                // The hidden path entry is passed through unchanged, keeping its stored index and
                // visibility.
                if (ini.tagName == TagName.Path) // just copy
                {
                    tmpList.Add(ini);
                    continue;
                }
                displayIndex = dgvVis.Columns[col].DisplayIndex;
                // A column dragged to the front, display index 0, is stored as 1.
                if (displayIndex == 0) displayIndex = 1;
                ini.dgvIndex = displayIndex;
                // The cast relies on SetDgvRow having filled every listed column's cell with a
                // bool.
                ini.dgvVisible = (bool)dgvVis[col, 0].Value;
                tmpList.Add(ini);
            }
            return tmpList;
        }

        private void btnIMserch_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdlg = new OpenFileDialog();
            ofdlg.FileName = "InfoMaster.exe";
            ofdlg.InitialDirectory = frmMain.InfMstPath;
            ofdlg.Filter = "EXEファイル(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
            ofdlg.Title = "開くファイルを選択してください";
            ofdlg.RestoreDirectory = true;

            // Only an OK choice updates the text box. The path is saved to frmMain only when the
            // form closes.
            if (ofdlg.ShowDialog() == DialogResult.OK)
            {
                txtIMpath.Text = ofdlg.FileName;
        }
        }

        private void btnIMcheck_Click(object sender, EventArgs e)
        {
            string runPath = txtIMpath.Text;
            // Text that does not end in the exe name is treated as a folder. For example
            // "C:\Tools" becomes "C:\Tools\InfoMaster.exe".
            if (!runPath.EndsWith("InfoMaster.exe"))
            {
                if (!runPath.EndsWith("\\")) runPath += "\\";
                runPath += "InfoMaster.exe";
        }
            System.Diagnostics.Process.Start(runPath);
    }
    }
}
