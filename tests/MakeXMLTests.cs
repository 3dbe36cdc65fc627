/*
 * Tests making a library data file from song folders. MakeSongs writes, before each test, mp3
 * files in dir and dir/sub, an mp3 whose title frame is empty, an m4a copied from the test data
 * folder and a text file. The first test drives FormMakeXML through the main window's menu and
 * checks the XML written and the grid loaded from it. The second calls MakeTagToXML directly, and
 * the third checks the dialog's folder list and its input messages. Field reads a form's private
 * controls by reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using MakeXML;
using MLTool;
using NUnit.Framework;
using static Tests.Mp3Maker;

namespace Tests
{
    [TestFixture]
    public class MakeXMLTests : WindowTest
    {
        [SetUp]
        public void MakeSongs()
        {
            // the encoder's TSSE comes before the title and must not take its place
            Write(Path.Combine(dir, "a.mp3"), 3, Frame("TSSE", Text("LAME")), Frame("TIT2", Text("さすらい", true)),
                Frame("TPE1", Text("Artist")), Frame("TALB", Text("Album")), Frame("COMM", Lang("c")), Frame("APIC", Pic(Jpeg)));
            // b.mp3 lies in a subfolder and is still found when dir is added checked.
            Write(Path.Combine(dir, "sub", "b.mp3"), 3, Frame("TIT2", Text("B")), Frame("TYER", Text("1999")), Frame("TCOM", Text("Composer")));
            // an empty text frame can't be decoded: the song is skipped and not counted
            Write(Path.Combine(dir, "bad.mp3"), 3, Frame("TIT2", new byte[0]));
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "data", "song.m4a"), Path.Combine(dir, "c.m4a"));
            // The text file is neither read nor counted.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Test]
        public void MakeLibraryDataFromTheMainWindowAndShowIt()
        {
            FormMain form = FormMainTests.Start();
            // The data file is written under MlDataDir. Deleting an old one makes the checks below
            // see only this run's output.
            string xml = form.MlDataDir + "\\lib.xml";
            if (File.Exists(xml)) File.Delete(xml);
            ToolStripMenuItem tool = (ToolStripMenuItem)Ui.Get<MenuStrip>(form, "menuStrip1").Items[1];
            // The first item of the second top menu opens FormMakeXML. The callback adds dir
            // checked, names the file "lib" and starts the write.
            List<string> msgs = Ui.Messages(() => tool.DropDownItems[0].PerformClick(), dlg =>
            {
                Field<CheckedListBox>(dlg, "clbxFolders").Items.Add(dir, true);
                Field<TextBox>(dlg, "txtXMLname").Text = "lib";
                Field<Button>(dlg, "btnXMLwrite").PerformClick();
            });
            // Three songs: a.mp3, b.mp3 and c.m4a; bad.mp3 and notes.txt are not counted.
            Assert.AreEqual(new[] { "正常終了(3件取得)" }, msgs);

            Dictionary<string, XElement> tags = XDocument.Load(xml).Root.Elements("tag").ToDictionary(t => (string)t.Element("File"));
            Assert.AreEqual(new[] { "a.mp3", "b.mp3", "c.m4a" }, tags.Keys.OrderBy(k => k));
            XElement a = tags["a.mp3"];
            // Each tag element has 15 children, whether or not the song has a value for them.
            Assert.AreEqual(15, a.Elements().Count());
            // Comment and JacUrl hold the markers *C* and *P* for a song that has a comment and a
            // picture, not the comment text or the picture.
            Assert.AreEqual(new[] { "さすらい", "Artist", "Album", "*C*", "*P*" },
                new[] { "Title", "Artist", "Album", "Comment", "JacUrl" }.Select(n => (string)a.Element(n)));
            Assert.AreEqual(new[] { "1999", "Composer" }, new[] { "Year", "Composer" }.Select(n => (string)tags["b.mp3"].Element(n)));
            XElement m4a = tags["c.m4a"];
            // The m4a's fields come from its own tags, and Year is left empty.
            Assert.AreEqual(new[] { "M4Aの曲", "M4A Artist", "M4A Album", "Jazz", "M4A comment", "M4A Composer", "" },
                new[] { "Title", "Artist", "Album", "Genre", "Comment", "Composer", "Year" }.Select(n => (string)m4a.Element(n)));

            DataGridView dgv = Ui.Get<DataGridView>(form, "dgvMain");
            Assert.AreEqual(3, dgv.RowCount);
            CollectionAssert.Contains(dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value), "さすらい");
            // DataMakeFlg is false again once the new file has been shown.
            Assert.IsFalse(form.DataMakeFlg);
            form.Close();
        }

        [Test]
        public void ASongWhoseTagCanNotBeWrittenLeavesTheDataFileClosed()
        {
            string folder = Path.Combine(dir, "two");
            // two artists in one frame, kept apart by a NUL, which XML can't hold
            Write(Path.Combine(folder, "m.mp3"), 3, Frame("TPE1", Text("A\0B")));
            string xml = Path.Combine(dir, "m.xml");
            // The folder is given unchecked with a null third argument. The NUL in the artist
            // makes the XML write throw.
            MakeTagToXML make = new MakeTagToXML(xml, new Dictionary<string, bool> { { folder, false } }, null);
            Assert.Catch(() => make.GetTagToXML(new ProgressBar()));
            // Opening with FileShare.None succeeds only if the failed run closed the data file.
            File.Open(xml, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Test]
        public void TheDialogsListAndItsMessages()
        {
            FormMakeXML dlg = new FormMakeXML { frmMain = new FormMain() };
            dlg.Show();
            CheckedListBox list = Field<CheckedListBox>(dlg, "clbxFolders");
            MethodInfo drop = typeof(FormMakeXML).GetMethod("clbxFolders_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { dir, Path.Combine(dir, "a.mp3"), Path.Combine(dir, "sub") });
            // The drop handler is called by reflection with three paths. The single file is
            // ignored and only the two folders are listed.
            drop.Invoke(dlg, new object[] { list, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            Assert.AreEqual(new[] { dir, Path.Combine(dir, "sub") }, list.Items.Cast<string>());

            list.SelectedIndex = 1;
            typeof(FormMakeXML).GetMethod("clbxFolders_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dlg, new object[] { list, new KeyEventArgs(Keys.Delete) });
            Assert.AreEqual(new[] { dir }, list.Items.Cast<string>());
            Field<Button>(dlg, "btnCler").PerformClick();
            Assert.AreEqual(0, list.Items.Count);

            Button write = Field<Button>(dlg, "btnXMLwrite");
            // With the list empty and the default name, the message is about the folders.
            Assert.AreEqual(new[] { "フォルダが選択されていません" }, Ui.Messages(write.PerformClick));
            Field<TextBox>(dlg, "txtXMLname").Text = "";
            // With both the list and the name empty, the name message comes alone, so the name is
            // checked before the folders.
            Assert.AreEqual(new[] { "データファイル名がありません" }, Ui.Messages(write.PerformClick));
            dlg.Close();
        }
    }
}
