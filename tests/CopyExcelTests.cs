/*
 * Exercises the main window's song copy and Excel export, and the WorkBook and FileUtil helpers
 * behind them, on a three-song library rebuilt for every test. Start writes three small mp3 files
 * whose text is their own name, so a copy can be traced to its source by reading it back. It then
 * opens the window on a data file that lists them, and each test works on the grid's rows,
 * selection or visibility. Exports are read back as SpreadsheetML with LINQ to XML, and Close
 * shuts the window after every test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MLTool;
using NUnit.Framework;

namespace Tests
{
    [TestFixture]
    public class CopyExcelTests : WindowTest
    {
        /// <summary>
        /// SpreadsheetML namespace: Worksheet, Row, Cell and the sheet's Name attribute are all
        /// looked up under it.
        /// </summary>
        private static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        private FormMain form;
        private DataGridView dgv;

        /// <summary>The main window with lib.xml loaded: three songs whose files are in dir/music.</summary>
        [SetUp]
        public void Start()
        {
            Directory.CreateDirectory(Path.Combine(dir, "music"));
            foreach (string f in new[] { "a.mp3", "b.mp3", "c.mp3" })
                File.WriteAllText(Path.Combine(dir, "music", f), f);
            // Passing the data file to Start puts it in the recent list, which makes the window
            // open it.
            form = FormMainTests.Start(FormMainTests.DataFile(Path.Combine(dir, "lib.xml"),
                "TA|AA|GA|" + Path.Combine(dir, "music", "a.mp3"), "TB|AB|GB|" + Path.Combine(dir, "music", "b.mp3"),
                "TC|AC|GC|" + Path.Combine(dir, "music", "c.mp3")));
            dgv = Ui.Get<DataGridView>(form, "dgvMain");
        }

        [TearDown]
        public void Close()
        {
            form.Close();
        }

        [Test]
        public void CopiesTheSelectedSongsWithoutOverwriting()
        {
            string dest = Path.Combine(dir, "dest");
            Directory.CreateDirectory(dest);
            // dest already holds an a.mp3 with the text "old", so a plain copy would overwrite it.
            File.WriteAllText(Path.Combine(dest, "a.mp3"), "old");
            // Deleting c.mp3 makes the copy of the third selected row fail while its row stays in
            // the grid.
            File.Delete(Path.Combine(dir, "music", "c.mp3"));
            // Clearing first leaves only rows 0 and 2 selected, whatever the grid selected when it
            // loaded.
            dgv.ClearSelection();
            dgv.Rows[0].Selected = true;
            dgv.Rows[2].Selected = true;

            string msg = form.CopySongs(dest);

            // Only a.mp3 is copied, so the count is 1, and the message names c.mp3, the song that
            // could not be copied.
            StringAssert.StartsWith("コピー終了(1件)", msg);
            StringAssert.Contains("c.mp3", msg);
            Assert.AreEqual("old", File.ReadAllText(Path.Combine(dest, "a.mp3")));
            // The copy gets the numbered name "a(コピー 1).mp3" and holds the source text. The older
            // file keeps "old", which leaves two files in dest.
            Assert.AreEqual("a.mp3", File.ReadAllText(Path.Combine(dest, "a(コピー 1).mp3")));
            Assert.AreEqual(2, Directory.GetFiles(dest).Length);
        }

        [Test]
        public void ExportsTheVisibleRowsAndRefusesTheSameSheetTwice()
        {
            string book = Path.Combine(dir, "book.xml");
            // The hidden row is skipped, so only a.mp3 and c.mp3 are exported and the count is 2.
            dgv.Rows[1].Visible = false;

            StringAssert.StartsWith("Excel出力終了(2件)", form.ExportExcel(book));
            XElement sheet = XDocument.Load(book).Root.Element(Ss + "Worksheet");
            Assert.AreEqual("lib", (string)sheet.Attribute(Ss + "Name"));
            string[][] rows = sheet.Descendants(Ss + "Row").Select(r => r.Elements(Ss + "Cell").Select(c => c.Value).ToArray()).ToArray();
            // Row 0 carries the sheet name and row 1 the headers. The data rows then start with a
            // running number followed by file name, title and artist.
            Assert.AreEqual(new[] { "lib" }, rows[0].Take(1));
            Assert.AreEqual(new[] { "ファイル名", "タイトル", "アーティスト" }, rows[1].Take(3));
            Assert.AreEqual(new[] { "1", "a.mp3", "TA", "AA" }, rows[2].Take(4));
            Assert.AreEqual(new[] { "2", "c.mp3", "TC", "AC" }, rows[3].Take(4));
            Assert.AreEqual(12, rows[1].Length, "the hidden パス column is left out");

            // A second export to the same book under the same sheet name is refused and leaves the
            // file as it was: one Worksheet with four rows.
            StringAssert.Contains("既にあります", form.ExportExcel(book));
            Assert.AreEqual(1, XDocument.Load(book).Root.Elements(Ss + "Worksheet").Count());
            Assert.AreEqual(4, XDocument.Load(book).Descendants(Ss + "Row").Count());
        }

        [Test]
        public void SetSheetRenamesSheet1OfANewBookAndAddsOneToAnExistingBook()
        {
            string path = Path.Combine(dir, "sheets.xml");
            WorkBook book = new WorkBook();
            // The first Open is on a path that does not exist yet, and SetSheet renames that new
            // book's Sheet1 to "one".
            book.Open(path);
            Assert.IsTrue(book.SetSheet("one"));
            book.Close();
            book = new WorkBook();
            book.Open(path);
            Assert.IsTrue(book.SetSheet("two"));
            // The book already has a sheet named "one", so SetSheet returns false. The sheet "two"
            // added before it ends up in front of "one".
            Assert.IsFalse(book.SetSheet("one"));
            book.Close();
            Assert.AreEqual(new[] { "two", "one" }, XDocument.Load(path).Root.Elements(Ss + "Worksheet").Select(w => (string)w.Attribute(Ss + "Name")));
        }

        [Test]
        public void FileCopyNamesCopiesUpToTenAndValidFileNameReplacesInvalidCharacters()
        {
            string src = Path.Combine(dir, "music", "a.mp3");
            string dest = Path.Combine(dir, "many");
            // The target folder does not exist at the first call. The first copy keeps its name
            // and the next ten get numbers 1 to 10.
            for (int i = 0; i < 11; i++)
                Assert.IsTrue(FileUtil.FileCopy(src, dest));
            Assert.IsTrue(File.Exists(Path.Combine(dest, "a(コピー 10).mp3")));
            // Once numbers 1 to 10 are taken, the twelfth call throws IOException and the folder
            // still holds 11 files.
            Assert.Throws<IOException>(() => FileUtil.FileCopy(src, dest));
            Assert.AreEqual(11, Directory.GetFiles(dest).Length);

            Assert.AreEqual("a_b", FileUtil.ValidFileName("a/b"));
        }
    }
}
