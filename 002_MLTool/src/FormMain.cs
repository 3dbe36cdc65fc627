/*
 * Loads settings from an XML ini file beside the executable, builds the grid columns from the
 * display conditions, and reopens the most recent data file if it still exists. A data file with a
 * tagList root fills the grid with one row per tag element and one cell per configured field.
 * ConvDataForDGV then filters and restores those rows for the search controls and maps a row back
 * to its file path. The menu handlers open data files, run FormMakeXML and FormVisiblSet with this
 * form as frmMain and read the public fields afterwards, copy the selected songs, export the
 * visible rows to a workbook, and make a PDF from one MP3. Settings are written on close and again
 * after the display settings dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using MakeXML;
using MP3TagLib;
using PdfBook;

namespace MLTool
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// When no ini file exists, the values this object starts with are the ones ReadIni parses,
        /// so they must parse as int and bool; saveFolder lives only here and is changed by the
        /// file copy menu.
        /// </summary>
        private IniFileData iniData = new IniFileData();
        /// <summary>
        /// The grid's layout, built once at Load; FormVisiblSet edits DgvDispCond, which takes
        /// effect after a restart.
        /// </summary>
        private List<DGVini> gridCond;
        /// <summary>
        /// Built once at Load from gridCond; search, reset and the row-to-path lookup for copy and
        /// PDF all go through it.
        /// </summary>
        private ConvDataForDGV convData;
        /// <summary>
        /// Empty until OpenData succeeds; ExportExcel names the new sheet after this file.
        /// </summary>
        private string dataFile = "";

        public string XmlPath = "";
        public bool DataMakeFlg = false;
        /// <summary>
        /// The editable display conditions; WriteIni saves this list rather than gridCond, so its
        /// changes take effect only at the next start.
        /// </summary>
        public List<DGVini> DgvDispCond;
        /// <summary>
        /// When false, the PDF menu refuses to build a songbook.
        /// </summary>
        public bool PdfWithPic = true;
        public string InfMstPath = "";

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>ライブラリデータの保存フォルダ</summary>
        public string MlDataDir
        {
            get { return Application.StartupPath + "\\MLData"; }
        }

        private string IniPath
        {
            get { return Application.StartupPath + "\\MLTool.ini"; }
        }

        // ========================================
        // 画面ロード・終了
        // ========================================
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Must run first: DgvDispCond is null until ReadIni sets it.
            ReadIni();
            // A copy of each condition, so that later edits to DgvDispCond cannot change the
            // column-to-cell mapping that OpenData relies on.
            this.gridCond = this.DgvDispCond.ConvertAll(c => new DGVini { dgvWidth = c.dgvWidth, dgvIndex = c.dgvIndex, dgvHead = c.dgvHead, tagName = c.tagName, dgvVisible = c.dgvVisible });
            this.convData = new ConvDataForDGV(this.gridCond);
            // Columns are added in dgvIndex order, so a column's position equals its dgvIndex;
            // OpenData writes cells[ini.dgvIndex], which needs indexes 0..n-1 with no gap or
            // duplicate (the defaults give 0..12 for 13 columns).
            foreach (DGVini ini in this.gridCond.OrderBy(c => c.dgvIndex))
            {
                int col = this.dgvMain.Columns.Add(ini.tagName.ToString(), ini.dgvHead);
                this.dgvMain.Columns[col].Width = ini.dgvWidth;
                this.dgvMain.Columns[col].Visible = ini.dgvVisible;
            }
            SetRecentMenu();
            // Opened only if the file still exists, so a moved or deleted file gives no message at
            // start-up.
            if (File.Exists(Recent10.GetTop())) OpenData(Recent10.GetTop());
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, so the window size and recent list are kept.
            WriteIni();
        }

        private void ReadIni()
        {
            if (File.Exists(this.IniPath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(IniFileData));
                using (StreamReader sr = new StreamReader(this.IniPath))
                    this.iniData = (IniFileData)serializer.Deserialize(sr);
            }
            // int.Parse throws on a non-numeric value, which ends Load before any column is built.
            this.Width = int.Parse(this.iniData.formWidth);
            this.Height = int.Parse(this.iniData.formHight);
            Recent10.RecentFile = this.iniData.recntFile;
            // An empty list in the ini falls back to the default 13 columns.
            this.DgvDispCond = this.iniData.condDGV.Count > 0 ? this.iniData.condDGV : DefaultDispCond();
            // bool.Parse accepts the "True"/"False" text that WriteIni writes with ToString.
            this.PdfWithPic = bool.Parse(this.iniData.withPic);
            this.InfMstPath = this.iniData.infoMaserPath;
        }

        private void WriteIni()
        {
            this.iniData.formWidth = this.Width.ToString();
            this.iniData.formHight = this.Height.ToString();
            this.iniData.recntFile = Recent10.RecentFile;
            this.iniData.condDGV = this.DgvDispCond;
            this.iniData.withPic = this.PdfWithPic.ToString();
            this.iniData.infoMaserPath = this.InfMstPath;
            XmlSerializer serializer = new XmlSerializer(typeof(IniFileData));
            // The whole ini file is rewritten each time.
            using (StreamWriter sw = new StreamWriter(this.IniPath))
                serializer.Serialize(sw, this.iniData);
        }

        /// <summary>設定がない時の表示項目: IDtag の項目ごとに 1 列、パスは非表示</summary>
        private static List<DGVini> DefaultDispCond()
        {
            // tags and heads are parallel arrays: heads[i] labels tags[i], so they must keep the
            // same length and order; Albumartist and Disc get no default column.
            TagName[] tags = { TagName.Path, TagName.File, TagName.Title, TagName.Artist, TagName.Album, TagName.Composer, TagName.Genre,
                TagName.Year, TagName.Track, TagName.Comment, TagName.Lyric, TagName.JacUrl, TagName.Date };
            string[] heads = { "パス", "ファイル名", "タイトル", "アーティスト", "アルバム", "作曲者", "ジャンル", "年", "トラック", "コメント", "歌詞", "写真", "作成日時" };
            List<DGVini> cond = new List<DGVini>();
            for (int i = 0; i < tags.Length; i++)
                cond.Add(new DGVini { dgvWidth = 100, dgvIndex = i, dgvHead = heads[i], tagName = tags[i], dgvVisible = tags[i] != TagName.Path });
            return cond;
        }

        // ========================================
        // データファイル
        // ========================================
        /// <summary>データファイル (tagList/tag/項目) をグリッドに表示する</summary>
        private void OpenData(string path)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(path);
                // A well-formed file with another root is treated like a parse error and gets the
                // same message.
                if (doc.DocumentElement.Name != "tagList") throw new XmlException();
            }
            catch (Exception)
            {
                MessageBox.Show("データファイルを開けません\n" + path, "データファイル");
                return;
            }
            // Cleared only after a successful load, so a failed open leaves the current rows in
            // place.
            this.dgvMain.Rows.Clear();
            foreach (XmlNode tag in doc.DocumentElement.SelectNodes("tag"))
            {
                object[] cells = new object[this.dgvMain.Columns.Count];
                foreach (DGVini ini in this.gridCond)
                {
                    // The indexer returns the first child element with that name, or null; for
                    // <tag><Title>A</Title></tag>, Title gets "A" and Artist gets "".
                    XmlElement elm = tag[ini.tagName.ToString()];
                    cells[ini.dgvIndex] = elm == null ? "" : elm.InnerText;
                }
                this.dgvMain.Rows.Add(cells);
            }
            // These updates happen only for a file that loaded.
            this.dataFile = path;
            Recent10.AddTop(path);
            SetRecentMenu();
            // AllowUserToAddRows is false, so RowCount has no placeholder row and equals the
            // number of tag elements.
            this.lblCount.Text = this.dgvMain.RowCount + "件";
            this.Text = "MLTool - " + path + " (" + this.dgvMain.RowCount + "件)";
        }

        private void SetRecentMenu()
        {
            this.mnuRecent.DropDownItems.Clear();
            foreach (string file in Recent10.RecentFile)
                this.mnuRecent.DropDownItems.Add(file, null, (s, e) => OpenData(((ToolStripItem)s).Text));
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdlg = new OpenFileDialog();
            // The folder is created so that the dialog starts in a folder that exists.
            if (!Directory.Exists(this.MlDataDir)) Directory.CreateDirectory(this.MlDataDir);
            ofdlg.InitialDirectory = this.MlDataDir;
            ofdlg.Filter = "データファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            ofdlg.Title = "データファイルを選択してください";
            if (ofdlg.ShowDialog(this) == DialogResult.OK) OpenData(ofdlg.FileName);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // ========================================
        // 検索
        // ========================================
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Dictionary<TagName, string> srchCnd = new Dictionary<TagName, string>();
            srchCnd.Add(TagName.Title, this.txtTitle.Text);
            srchCnd.Add(TagName.Artist, this.txtArtist.Text);
            srchCnd.Add(TagName.Genre, this.txtGenre.Text);
            // All three boxes are passed, empty or not; Filter's return value is shown as the
            // count.
            this.lblCount.Text = this.convData.Filter(srchCnd, true, this.dgvMain) + "件";
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            this.lblCount.Text = this.convData.Reset(this.dgvMain) + "件";
        }

        // ========================================
        // ツール
        // ========================================
        private void mnuMakeXML_Click(object sender, EventArgs e)
        {
            FormMakeXML frm = new FormMakeXML();
            frm.frmMain = this;
            frm.ShowDialog(this);
            // Reopens only when the dialog set DataMakeFlg and the file exists; clearing the flag
            // afterwards stops a later cancelled run from reopening an old file.
            if (this.DataMakeFlg && File.Exists(this.XmlPath)) OpenData(this.XmlPath);
            this.DataMakeFlg = false;
        }

        private void mnuVisiblSet_Click(object sender, EventArgs e)
        {
            FormVisiblSet frm = new FormVisiblSet();
            frm.frmMain = this;
            frm.ShowDialog(this);
            // Saved right away instead of waiting for close.
            WriteIni();
        }

        private void mnuFileCopy_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.SelectedRows.Count == 0)
            {
                MessageBox.Show("曲が選択されていません");
                return;
            }
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "コピー先のフォルダを指定してください。";
            // The last destination comes from the ini; it is replaced only when the user confirms.
            fbd.SelectedPath = this.iniData.saveFolder;
            if (fbd.ShowDialog(this) != DialogResult.OK) return;
            this.iniData.saveFolder = fbd.SelectedPath;
            MessageBox.Show(CopySongs(fbd.SelectedPath));
        }

        /// <summary>選択行の曲を上書きせずにコピーし、結果のメッセージを返す</summary>
        internal string CopySongs(string destDir)
        {
            int cnt = 0;
            string errMsg = "";
            foreach (DataGridViewRow row in this.dgvMain.SelectedRows)
            {
                string path = this.convData.GetPathFromRow(row.Cells);
                try
                {
                    FileUtil.FileCopy(path, destDir);
                    cnt++;
                }
                catch (Exception)
                {
                    errMsg += path + "\n";
                }
            }
            string msg = "コピー終了(" + cnt + "件)";
            // The failure section appears only when at least one copy failed.
            if (errMsg != "") msg += "\nコピーできませんでした\n" + errMsg;
            return msg;
        }

        private void mnuExcel_Click(object sender, EventArgs e)
        {
            // Rows hidden by a search still count here, so if every row is hidden, only the header
            // row is exported.
            if (this.dgvMain.RowCount == 0)
            {
                MessageBox.Show("データがありません");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excelブック(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            // No overwrite prompt: ExportExcel opens the chosen book and adds a sheet to it.
            sfd.OverwritePrompt = false;
            if (sfd.ShowDialog(this) != DialogResult.OK) return;
            MessageBox.Show(ExportExcel(sfd.FileName));
        }

        /// <summary>表示中の行と列をブックの新しいシート (データファイル名) に書き出す</summary>
        internal string ExportExcel(string bookPath)
        {
            // RowCount > 0 means OpenData has succeeded, so dataFile is set here.
            string sheet = Path.GetFileNameWithoutExtension(this.dataFile);
            WorkBook book = new WorkBook();
            book.Open(bookPath);
            // A sheet with that name already exists, so the book is closed without being written
            // to.
            if (!book.SetSheet(sheet))
            {
                book.Close();
                return "シート「" + sheet + "」は既にあります";
            }
            // Visible columns only, in on-screen DisplayIndex order.
            List<DataGridViewColumn> cols = this.dgvMain.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<string[]> rows = new List<string[]>();
            rows.Add(cols.Select(c => c.HeaderText).ToArray());
            foreach (DataGridViewRow row in this.dgvMain.Rows)
                if (row.Visible) rows.Add(cols.Select(c => (string)row.Cells[c.Index].Value).ToArray());
            // Maximum counts the header row too, matching the number of arrays given to SetData.
            this.progressBar.Maximum = rows.Count;
            this.progressBar.Value = 0;
            this.progressBar.Step = 1;
            book.SetData(rows, this.progressBar);
            book.Close();
            // The header is not counted: 50 data rows make 51 arrays and report 50.
            return "Excel出力終了(" + (rows.Count - 1) + "件)";
        }

        private void mnuPdf_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.SelectedRows.Count == 0)
            {
                MessageBox.Show("曲が選択されていません");
                return;
            }
            // Only SelectedRows[0] is used when several rows are selected.
            string path = this.convData.GetPathFromRow(this.dgvMain.SelectedRows[0].Cells);
            GetMP3Data mp3Data = new GetMP3Data();
            try
            {
                mp3Data.SetData(path);
            }
            catch (NotMP3File)
            {
                // A non-MP3 file is turned into a null StrTag, so both failures show the same
                // message.
                mp3Data.StrTag = null;
            }
            if (mp3Data.StrTag == null)
            {
                MessageBox.Show("MP3ファイルを読めません\n" + path);
                return;
            }
            if (mp3Data.PicByte == null)
            {
                MessageBox.Show("写真がありません");
                return;
            }
            // The setting is checked only after the file has been read and its picture found.
            if (!this.PdfWithPic)
            {
                MessageBox.Show("歌集のフォーマットが「コメントのみ」です。写真付きの歌集はデータ表示設定で選んでください");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PDFファイル(*.pdf)|*.pdf";
            // The default name is the title, or the file name when the title is null, passed
            // through ValidFileName.
            sfd.FileName = FileUtil.ValidFileName(mp3Data.StrTag.title ?? Path.GetFileNameWithoutExtension(path)) + ".pdf";
            if (sfd.ShowDialog(this) != DialogResult.OK) return;
            mp3Data.WritePdf(mp3Data.PicByte, sfd.FileName);
            MessageBox.Show("歌集を作成しました\n" + sfd.FileName);
        }
    }
}
