/*
 * Collects folders by drag and drop, optionally adds an iTunes music folder, and writes the tags
 * of the songs found there into one XML file under the main form's data folder. The form depends
 * on frmMain being set before Load, since Load, FormClosing and the write all read MlDataDir and
 * store XmlPath and DataMakeFlg on it. Clicking the write button turns the list into a map from
 * folder path to recursive flag, checks the file name, then hands the map, the file path and the
 * hidden axQTControl1 to MakeTagToXML. MakeTagToXML gathers song paths, reads tags per extension
 * with GetTagMP3 or GetTagM4a, and streams one tag element per song through an XmlWriter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace MakeXML
{
    public partial class FormMakeXML : Form
    {
        public FormMakeXML()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after frmMain has been assigned. It creates the data folder if it is missing, so
        /// the overwrite check and the write can use it, and fills default values for the file name
        /// and the iTunes folder.
        /// </summary>
        private void FormMakeXML_Load(object sender, EventArgs e)
        {
            //フォルダ作成
            if (!Directory.Exists(this.frmMain.MlDataDir)) Directory.CreateDirectory(this.frmMain.MlDataDir);

            //XML名生成
            string xmlName = DateTime.Now.ToString("yyMMdd(HHmm)");
            // The name is the current time as a two-digit year, month and day, followed by the
            // hour and minute in parentheses, plus the extension.
            xmlName += ".xml";
            this.txtXMLname.Text = xmlName;

            //Itunesフォルダー
            string folderItAl = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            // This path ends with a separator, unlike the one built in chkItun_CheckStateChanged.
            // The text box shows it even while the check box is off; only the check state decides
            // whether the folder is searched.
            string itunsDir = @"\iTunes\iTunes Music\";
            this.txtITunesDir.Text = folderItAl + itunsDir;
        }

        /// <summary>
        /// Closing always sets XmlPath and DataMakeFlg, even when nothing was written; the name
        /// gets ".xml" as in the write, so the caller sees the file that was written.
        /// </summary>
        private void FormMakeXML_FormClosing(object sender, FormClosingEventArgs e)
        {
            string saveFName = this.txtXMLname.Text;
            if (!saveFName.ToLower().EndsWith(".xml")) saveFName += ".xml";
            this.frmMain.XmlPath = this.frmMain.MlDataDir + "\\" + saveFName;
            this.frmMain.DataMakeFlg = true;
        }

        private void btnItunFoldr_Click(object sender, EventArgs e)
        {
            ShowFoldDialog(this.txtITunesDir, this.txtITunesDir.Text);
        }

        /// <summary>
        /// Opens a folder picker starting at defDir, or at the Personal folder when defDir is
        /// empty, and writes the chosen path into txtBox. Cancelling leaves the box unchanged.
        /// </summary>
        private void ShowFoldDialog(TextBox txtBox, string defDir)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "フォルダを指定してください。";
            if (defDir == "") defDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            //最初に表示するフォルダを指定する（指定しない場合、「マイ コンピュータ」が選択された状態になる）
            fbd.SelectedPath = defDir;
            //新しいフォルダを作成するボタンは表示しない
            fbd.ShowNewFolderButton = false;
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                txtBox.Text = fbd.SelectedPath;
            }
        }

        private void clbxFolders_DragDrop(object sender, DragEventArgs e)
        {
            // Only directories are added and dropped files are skipped. The same folder can be
            // added twice; the write keeps the first entry and its check state.
            string[] droppedPaths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            for (int i = 0; i < droppedPaths.Length; i++)
            {
                FileAttributes fAttribute = File.GetAttributes(droppedPaths[i]);
                if ((fAttribute & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    this.clbxFolders.Items.Add(droppedPaths[i]);
                }
            }

        }

        private void clbxFolders_DragEnter(object sender, DragEventArgs e)
        {
            // The Copy effect is offered only for file-system drops, so DragDrop is only offered
            // file-drop data to cast to string[].
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void chkItun_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.chkItun.Checked)
            {
                // Checking rebuilds the path from My Music and overwrites any folder picked with
                // the button. Unchecking empties it.
                this.txtITunesDir.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic) + "\\iTunes\\iTunes Music";
            }
            else this.txtITunesDir.Text = "";
        }

        //データ書き出し
        private void btnXMLwrite_Click(object sender, EventArgs e)
        {
            // Maps each folder path to whether it is searched recursively, taken from the item's
            // check box.
            Dictionary<string, bool> tagetData = new Dictionary<string, bool>();
            //追加するフォルダの取得
            for(int inn=0;inn<this.clbxFolders.Items.Count;inn++)
            {
                string folde = this.clbxFolders.Items[inn].ToString();
                bool rech = this.clbxFolders.GetItemChecked(inn);
                // For duplicate paths the first entry is kept. For example, the same folder listed
                // unchecked and then checked stays non-recursive.
                if (!tagetData.ContainsKey(folde)) tagetData.Add(folde, rech);
            }

            // The iTunes folder is searched recursively unless the list already holds the exact
            // same path string, in which case the list's setting is kept.
            if (this.chkItun.Checked && !tagetData.ContainsKey(this.txtITunesDir.Text))tagetData.Add(this.txtITunesDir.Text, true);

            //保存ファイル名取得
            string saveXMLname=this.txtXMLname.Text;
            if (saveXMLname == "")
            {
                MessageBox.Show("データファイル名がありません");
                return;
            }
            // The extension test ignores case, so "Data.XML" stays as it is while "data" becomes
            // "data.xml".
            if (!saveXMLname.ToLower().EndsWith(".xml")) saveXMLname += ".xml";

            //保存フォルダのチェック
            string saveFpath = this.frmMain.MlDataDir + "\\" + saveXMLname;
            // Answering No leaves the form open with nothing written.
            if (File.Exists(saveFpath))
            {
                DialogResult dr;
                dr = MessageBox.Show("同名のファイルがあります。上書きしますか？", "同名ファイル", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No) return;
            }

            // The constructor already creates the folder of saveFpath if it is missing; the
            // empty-map check below comes after it.
            MakeTagToXML makeXML = new MakeTagToXML(saveFpath, tagetData, this.axQTControl1);
            if (tagetData.Count == 0)
            {
                MessageBox.Show("フォルダが選択されていません");
                return;
            }
            string endMSG = "";
            // Runs on the UI thread while every song is read. The returned list is empty when no
            // song file was found; otherwise it holds one entry, the count of read songs as text.
            List<string> rtnData = makeXML.GetTagToXML(this.progressBar);
            this.frmMain.XmlPath = saveFpath;
            // A count of 1 shows the count string; longer lists are formatted by GetNoExtFile.
            switch (rtnData.Count)
            {
                case 0: endMSG = "対象ファイルがありません";
                    break;
                case 1: endMSG = "正常終了(" + rtnData[rtnData.Count - 1] + "件取得)";
                    break;
                default: endMSG = GetNoExtFile(rtnData);
                    break;
            }

            MessageBox.Show(endMSG);

            // Closing raises FormMakeXML_FormClosing, which sets XmlPath again from the text box
            // and sets DataMakeFlg.
            this.Close();
        }

        /// <summary>
        /// Splits the list into two kinds of entry. An entry with no backslash is taken as the
        /// count, and the last such entry is used. Entries containing a backslash are listed one
        /// per line under a heading, with the count appended at the end.
        /// </summary>
        private string GetNoExtFile(List<string> noExit)
        {
            string noExitMsg = "";
            string getCnt="";
            foreach (string fName in noExit)
            {
                if (!fName.Contains("\\")) getCnt = fName;
                else noExitMsg = noExitMsg + fName + "\n";
            }
            noExitMsg="ファイルがありません\n"+noExitMsg;
            noExitMsg = noExitMsg + "\n取得数 "+getCnt;
            return noExitMsg;
        }

        private void clbxFolders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete) return;

            // Deletes the selected item, then selects the item that moved into its place, or the
            // new last item when the last one was removed. For example, with three items, deleting
            // index 2 selects index 1.
            int getIndx = this.clbxFolders.SelectedIndex;
            if (getIndx < 0) return;
            this.clbxFolders.Items.RemoveAt(getIndx);
            if (this.clbxFolders.Items.Count > 0)
            {
                if (getIndx >= this.clbxFolders.Items.Count) getIndx--;
                if (getIndx < 0) getIndx = 0;
                this.clbxFolders.SelectedIndex = getIndx;
            }
        }

        private void btnCler_Click(object sender, EventArgs e)
        {
            this.clbxFolders.Items.Clear();
        }

    }

    /// <summary>
    /// Holds the output path, the folder map and the control for one export; GetTagToXML does the
    /// work.
    /// </summary>
    public class MakeTagToXML
    {
        private string xmlPath;

        private Dictionary<string, bool> tagetFiles=new Dictionary<string,bool>();//Dictionary<検索フォルダ,検索方法(再帰的検索か否か)>
        private AxQTOControlLib.AxQTControl QTcontr=null;

        /// <summary>
        /// Stores the caller's folder map itself, not a copy, and creates the folder of path when
        /// it is missing so that XmlWriter.Create can open the file.
        /// </summary>
        public MakeTagToXML(string path, Dictionary<string,bool> files,AxQTOControlLib.AxQTControl qtCont)
        {
            this.tagetFiles = files;
            string xmlDir = Path.GetDirectoryName(path);
            if (!Directory.Exists(xmlDir)) Directory.CreateDirectory(xmlDir);
            this.xmlPath = path;
            this.QTcontr = qtCont;
        }

        /// <summary>
        /// Returns an empty list when no songs are gathered, without creating the XML file.
        /// Otherwise it writes the whole file and returns a one-item list: the count of .mp3 files
        /// read without an exception plus .m4a files passed to GetTagM4a.
        /// </summary>
        internal List<string> GetTagToXML(ProgressBar progBar)
        {
            List<string> rtnMsg = new List<string>();
            List<string> songs;
            //フォルダーから楽曲リスト取得
            GatherSongFile gatSongFile = new GatherSongFile();
            songs=gatSongFile.GatherInFolder(this.tagetFiles);
            if (songs.Count == 0) return rtnMsg;

            //プログレスバー設定
            progBar.Minimum = 0;
            // The bar's maximum is one less than the song count, and it steps once per song,
            // skipped songs included. For example, 10 songs give a range of 0 to 9 with ten steps.
            progBar.Maximum = songs.Count-1;
            progBar.Step = 1;
            //XMLヘッダー記入
            XmlWriter xmlWriter = this.WriteHeadder();
            xmlWriter.WriteStartElement("tagList");//最初の項目
            //日付取得
            DateTime nowDate = DateTime.Now;
            // The root element carries the export time in the current culture's default format.
            xmlWriter.WriteAttributeString("Date", nowDate.ToString());

            //楽曲情報の記入
            int mp3Cnt=0;
            // Reused across songs: it is cleared at the start of each pass, then replaced by the
            // dictionary that a reader returns.
            Dictionary<MLTool.TagName, string> mp3Tag = new Dictionary<MLTool.TagName, string>();
            GetTagMP3 mp3GetTag = new GetTagMP3();//GetTagMP3クラスのインスタンス化
            GetTagM4a m4aGetTag = new GetTagM4a(this.QTcontr);//GetTagM4aクラスのインスタンス化
            try
            {
                foreach (string songNam in songs)
                {
                    progBar.PerformStep();
                    // Songs that no longer exist are skipped but still advance the bar.
                    if(!File.Exists (songNam))continue;

                    mp3Tag.Clear();
                    string songExt = Path.GetExtension(songNam);
                    switch (songExt.ToLower())
                    {
                        case ".mp3":
                            try
                            {
                                // A read that throws skips the song without counting it. Other
                                // exceptions in the loop end it, and the finally block still
                                // closes the file.
                                mp3Tag = mp3GetTag.GetTag(songNam);
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            mp3Cnt++;
                            break;
                        case ".m4a":
                            // Without a control, .m4a files yield no tags and are left out. Other
                            // extensions also fall through with an empty map and are skipped.
                            if (this.QTcontr == null)
                            {
                                mp3Tag.Clear();
                                break;
                            }
                            // Unlike the .mp3 case, an exception here is not caught and ends the
                            // whole export.
                            mp3Tag = m4aGetTag.GetTag(songNam);
                            mp3Cnt++;
                            break;
                        default:
                            break;
                    }
                    if (mp3Tag.Count == 0)continue;//タグが無い時はXMLファイルに書き出さない
                    xmlWriter.WriteStartElement("tag");
                    string songInf = "";
                    //楽曲情報の記入
                    foreach (MLTool.TagName getKey in mp3Tag.Keys)
                    {
                            // Each tag becomes a child element named after its TagName member,
                            // such as Artist, so the enum's names set the element names in the
                            // file.
                            xmlWriter.WriteStartElement(Enum.GetName( typeof(MLTool.TagName),getKey));
                            songInf = mp3Tag[getKey];
                            // Only one trailing NUL character is removed from a value.
                            if (songInf.EndsWith("\0")) songInf = songInf.Substring(0, songInf.Length - 1);
                            xmlWriter.WriteValue(songInf);
                            xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                }

                //ファイル終了処理
                xmlWriter.WriteEndElement();
            }
            finally
            {
                // The file exists only after Close, which runs even when a song's tag can't be written.
                xmlWriter.Close();
            }

            rtnMsg.Add(mp3Cnt.ToString());

            return rtnMsg;
        }

        //XMLヘッダーを記入する
        private XmlWriter WriteHeadder()
        {
            // Creates the file at xmlPath, replacing an existing one, with UTF-8 and four-space
            // indenting. The caller owns the writer and must close it.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = System.Text.Encoding.UTF8;
            settings.Indent = true;
            settings.IndentChars = "    ";
            XmlWriter xmlwriter = XmlWriter.Create(this.xmlPath, settings);
            return xmlwriter;
        }
    }
}
