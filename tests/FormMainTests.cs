/*
 * Tests the main window's life cycle: it loads the first recent data file into dgvMain, writes its
 * settings to MLTool.ini when it closes and reads them back at the next start, narrows and resets
 * rows by search, and answers unreadable files with a message. DataFile and Start are helpers the
 * other fixtures also use. DataFile writes a tagList XML with one tag element per song. Start can
 * first seed the ini with a recent list, then shows the form and pumps messages. Row reads one
 * grid row's cell values as strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using MLTool;
using NUnit.Framework;

namespace Tests
{
    [TestFixture]
    public class FormMainTests : WindowTest
    {
        /// <summary>A data file as MakeTagToXML writes it; each song is "Title|Artist|Genre|Path".</summary>
        internal static string DataFile(string path, params string[] songs)
        {
            // Only Path, File, Title, Artist and Genre are written, so the other columns, such as
            // Album, come up as empty strings in the grid.
            new XElement("tagList", songs.Select(s => s.Split('|')).Select(s => new XElement("tag",
                new XElement("Path", s[3]), new XElement("File", Path.GetFileName(s[3])),
                new XElement("Title", s[0]), new XElement("Artist", s[1]), new XElement("Genre", s[2])))).Save(path);
            return path;
        }

        /// <summary>Starts the main window; recent files given are first written to MLTool.ini.</summary>
        internal static FormMain Start(params string[] recent)
        {
            // With no arguments the ini stays as the last Close wrote it, and that is how the
            // restart tests read saved settings back.
            if (recent.Length > 0)
            {
                IniFileData ini = new IniFileData();
                ini.recntFile.AddRange(recent);
                using (StreamWriter sw = new StreamWriter(IniPath))
                    new XmlSerializer(typeof(IniFileData)).Serialize(sw, ini);
            }
            FormMain form = new FormMain();
            form.Show();
            // DoEvents lets the form's load handling finish before the caller inspects the grid.
            Application.DoEvents();
            return form;
        }

        private static string[] Row(DataGridView dgv, int row)
        {
            return dgv.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
        }

        [Test]
        public void OpensTheRecentDataFileIntoTheGrid()
        {
            string data = DataFile(Path.Combine(dir, "lib.xml"), "さすらい|奥田民生|Rock|/m/a.mp3", "Song|Band|Pop|/m/b.mp3");
            // The data file is the first and only recent entry, and it is the one opened.
            FormMain form = Start(data);
            DataGridView dgv = Ui.Get<DataGridView>(form, "dgvMain");

            Assert.AreEqual(2, dgv.RowCount);
            // Thirteen columns come from DgvDispCond; the first, パス, holds the full path and is
            // hidden.
            Assert.AreEqual(13, dgv.Columns.Count);
            Assert.AreEqual(new[] { "パス", "ファイル名", "タイトル", "アーティスト" }, dgv.Columns.Cast<DataGridViewColumn>().Take(4).Select(c => c.HeaderText));
            Assert.IsFalse(dgv.Columns[0].Visible);
            // Path, File, Title, Artist, Album (missing: ""), Composer, Genre
            Assert.AreEqual(new[] { "/m/a.mp3", "a.mp3", "さすらい", "奥田民生", "", "", "Rock" }, Row(dgv, 0).Take(7));
            StringAssert.Contains("lib.xml", form.Text);
            StringAssert.Contains("2件", form.Text);
            // GetPathFromRow finds the path by DgvDispCond rather than by a fixed cell, so it
            // keeps working when columns are reordered.
            Assert.AreEqual("/m/b.mp3", new ConvDataForDGV(form.DgvDispCond).GetPathFromRow(dgv.Rows[1].Cells));
            form.Close();
        }

        [Test]
        public void SettingsAreWrittenAtCloseAndReadAtTheNextStart()
        {
            string data = DataFile(Path.Combine(dir, "lib.xml"), "A|B|C|/m/a.mp3");
            string old = DataFile(Path.Combine(dir, "old.xml"), "D|E|F|/m/d.mp3");
            FormMain form = Start(data, old);
            form.Size = new System.Drawing.Size(900, 500);
            form.PdfWithPic = false;
            form.InfMstPath = "/opt/InfoMaster";
            // Close is what writes size, recent list, PdfWithPic, InfMstPath and column settings
            // to the ini.
            form.Close();

            // Recent10.RecentFile is static. Emptying it makes the check below prove the list was
            // read from the ini and not left in memory.
            Recent10.RecentFile = new List<string>();
            form = Start();
            Assert.AreEqual(new System.Drawing.Size(900, 500), form.Size);
            Assert.AreEqual(new[] { data, old }, Recent10.RecentFile);
            Assert.IsFalse(form.PdfWithPic);
            Assert.AreEqual("/opt/InfoMaster", form.InfMstPath);
            Assert.AreEqual(13, form.DgvDispCond.Count);
            // The restarted window reopens lib.xml with its one song.
            Assert.AreEqual(1, Ui.Get<DataGridView>(form, "dgvMain").RowCount);
            form.Close();
        }

        [Test]
        public void SearchNarrowsTheRowsAndResetShowsThemAgain()
        {
            FormMain form = Start(DataFile(Path.Combine(dir, "lib.xml"), "Love Song|Alpha|Pop|/1", "Love Me|Beta|Rock|/2", "Hate|Alpha|Pop|/3"));
            DataGridView dgv = Ui.Get<DataGridView>(form, "dgvMain");
            Ui.Get<TextBox>(form, "txtTitle").Text = "Love";
            Ui.Get<TextBox>(form, "txtGenre").Text = "Pop";
            // Title and genre must both match: "Love Me" is Rock and "Hate" lacks "Love", so only
            // the first row stays visible.
            Ui.Get<Button>(form, "btnSearch").PerformClick();

            Assert.AreEqual(new[] { true, false, false }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
            // lblCount shows how many rows are visible, not how many were loaded.
            Assert.AreEqual("1件", Ui.Get<Label>(form, "lblCount").Text);

            // Reset makes every row visible again and restores the full count.
            Ui.Get<Button>(form, "btnReset").PerformClick();
            Assert.IsTrue(dgv.Rows.Cast<DataGridViewRow>().All(r => r.Visible));
            Assert.AreEqual("3件", Ui.Get<Label>(form, "lblCount").Text);
            form.Close();
        }

        [Test]
        public void ColumnIndexFollowsDgvIndexAndTheFilterFindsItsColumns()
        {
            FormMain form = Start(DataFile(Path.Combine(dir, "lib.xml"), "T1|A1|G1|/1", "T2|A2|G2|/2"));
            // Title and Genre change places, as the settings dialog hands them back
            form.DgvDispCond.Find(c => c.tagName == TagName.Title).dgvIndex = 6;
            form.DgvDispCond.Find(c => c.tagName == TagName.Genre).dgvIndex = 2;
            form.Close();

            form = Start();
            DataGridView dgv = Ui.Get<DataGridView>(form, "dgvMain");
            Assert.AreEqual("ジャンル", dgv.Columns[2].HeaderText);
            Assert.AreEqual("タイトル", dgv.Columns[6].HeaderText);
            // Cell values move with their headers: Genre is now in column 2 and Title in column 6.
            Assert.AreEqual("G1", dgv.Rows[0].Cells[2].Value);
            Assert.AreEqual("T1", dgv.Rows[0].Cells[6].Value);
            Ui.Get<TextBox>(form, "txtTitle").Text = "T2";
            // The title search finds its column through the new index, so T2 in row 1 is matched.
            Ui.Get<Button>(form, "btnSearch").PerformClick();
            Assert.AreEqual("1件", Ui.Get<Label>(form, "lblCount").Text);
            Assert.IsTrue(dgv.Rows[1].Visible);
            form.Close();
        }

        [Test]
        public void AMissingOrForeignFileGivesAMessageAndLeavesTheGrid()
        {
            string foreign = Path.Combine(dir, "other.xml");
            // The root element is not tagList, so the file is rejected as a data file.
            File.WriteAllText(foreign, "<root><tag><Title>x</Title></tag></root>");
            // Recent order: the good file first, which is loaded, then the unreadable file and the
            // missing one.
            FormMain form = Start(DataFile(Path.Combine(dir, "lib.xml"), "A|B|C|/1"), foreign, Path.Combine(dir, "gone.xml"));
            DataGridView dgv = Ui.Get<DataGridView>(form, "dgvMain");
            ToolStripMenuItem file = (ToolStripMenuItem)Ui.Get<MenuStrip>(form, "menuStrip1").Items[0];
            // The second item of the first top menu is the recent-files submenu, with one entry
            // per ini entry.
            ToolStripMenuItem recent = (ToolStripMenuItem)file.DropDownItems[1];
            Assert.AreEqual(3, recent.DropDownItems.Count);

            // Clicking the missing file and then the unreadable file each raise exactly one
            // message. The grid keeps lib.xml's single row.
            Assert.AreEqual(1, Ui.Messages(() => recent.DropDownItems[2].PerformClick()).Count);
            Assert.AreEqual(1, Ui.Messages(() => recent.DropDownItems[1].PerformClick()).Count);
            Assert.AreEqual(1, dgv.RowCount);
            Assert.AreEqual("A", dgv.Rows[0].Cells[2].Value);
            form.Close();
        }
    }
}
