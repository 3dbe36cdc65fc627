/*
 * Each test writes MP3 files with Mp3Maker into the per-test folder that WindowTest provides as
 * dir. It then checks how GetMP3Data reads tags and pictures, the PDF it writes, and the main
 * form's menu item, whose message boxes Ui.Messages closes and collects.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MLTool;
using NUnit.Framework;
using PdfBook;
using static Tests.Mp3Maker;

namespace Tests
{
    [TestFixture]
    public class SongbookTests : WindowTest
    {
        private static byte[] RealJpeg()
        {
            // Encodes a real 40 by 30 single-colour JPEG through System.Drawing.
            using (Bitmap bmp = new Bitmap(40, 30))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.SkyBlue);
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        private static int IndexOf(byte[] data, byte[] part)
        {
            // Compares part at every offset and returns the first match, or -1 when part is absent
            // or longer than data.
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part)) return i;
            return -1;
        }

        [Test]
        public void WritesTheSongsPictureOnAPdfPage()
        {
            byte[] jpeg = RealJpeg();
            string mp3 = Write(Path.Combine(dir, "song.mp3"), 3, Frame("TIT2", Text("Title")), Frame("APIC", Pic(jpeg)));
            string pdf = Path.Combine(dir, "Title.pdf");

            GetMP3Data data = new GetMP3Data();
            data.SetData(mp3);
            // The picture frame's payload comes back byte for byte.
            CollectionAssert.AreEqual(jpeg, data.PicByte);
            data.WritePdf(data.PicByte, pdf);

            byte[] bytes = File.ReadAllBytes(pdf);
            string text = Encoding.ASCII.GetString(bytes);
            StringAssert.StartsWith("%PDF", text);
            // The \b keeps /Type /Pages from matching, so only page objects are counted and there
            // must be exactly one.
            Assert.AreEqual(1, System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page\b").Count);
            // The JPEG bytes appear in the PDF as they are.
            Assert.GreaterOrEqual(IndexOf(bytes, jpeg), 0, "the JPEG is in the PDF");
        }

        [Test]
        public void ReadsTheTextFieldsAndGivesNullForAMissingFileOrNoTag()
        {
            string mp3 = Write(Path.Combine(dir, "song.mp3"), 3, Frame("TIT2", Text("T")), Frame("TPE1", Text("A")),
                Frame("TALB", Text("Al")), Frame("TCOM", Text("C")), Frame("TCON", Text("G")), Frame("TRCK", Text("3")),
                Frame("TYER", Text("1999")), Frame("COMM", Lang("cm")), Frame("USLT", Lang("ly")));
            GetMP3Data data = new GetMP3Data();
            data.SetData(mp3);
            IDtag tag = data.StrTag;
            // fileName holds only the file's name, without its folder.
            Assert.AreEqual(new[] { "T", "A", "Al", "C", "G", "3", "1999", "cm", "ly", "song.mp3" },
                new[] { tag.title, tag.artist, tag.album, tag.composer, tag.genre, tag.track, tag.year, tag.comment, tag.lyric, tag.fileName });
            Assert.IsNull(data.PicByte);

            data = new GetMP3Data();
            // A missing file leaves both StrTag and PicByte null.
            data.SetData(Path.Combine(dir, "gone.mp3"));
            Assert.IsNull(data.StrTag);
            Assert.IsNull(data.PicByte);
            data.SetData(mp3);
            Assert.AreEqual("T", data.StrTag.title, "the same reader reads a song after a missing file");

            data = new GetMP3Data();
            // Version 0 writes audio with no tag at all, which also gives a null StrTag.
            data.SetData(Write(Path.Combine(dir, "none.mp3"), 0));
            Assert.IsNull(data.StrTag);
        }

        [Test]
        public void TheMenuItemGivesAMessageForEachCaseItChecks()
        {
            string pic = Write(Path.Combine(dir, "pic.mp3"), 3, Frame("TIT2", Text("P")), Frame("APIC", Pic(RealJpeg())));
            string noPic = Write(Path.Combine(dir, "nopic.mp3"), 3, Frame("TIT2", Text("N")));
            File.WriteAllText(Path.Combine(dir, "song.m4a"), "");
            // The four rows point, in order, at the song with a picture, the song without one, a
            // missing file and an empty .m4a file.
            FormMain form = FormMainTests.Start(FormMainTests.DataFile(Path.Combine(dir, "lib.xml"),
                "P|A|G|" + pic, "N|A|G|" + noPic, "G|A|G|" + Path.Combine(dir, "gone.mp3"), "M|A|G|" + Path.Combine(dir, "song.m4a")));
            // The last message is checked with PdfWithPic switched off.
            form.PdfWithPic = false;
            DataGridView dgv = Ui.Get<DataGridView>(form, "dgvMain");
            // The sixth entry of the second top-level menu.
            ToolStripItem menu = ((ToolStripMenuItem)Ui.Get<MenuStrip>(form, "menuStrip1").Items[1]).DropDownItems[5];
            List<string> msgs = new List<string>();
            // The first click runs with no row selected.
            dgv.ClearSelection();
            msgs.AddRange(Ui.Messages(menu.PerformClick));
            // The rows are visited as missing file, m4a, no picture, then picture, so msgs lines
            // up with the assertions below.
            foreach (int row in new[] { 2, 3, 1, 0 })
            {
                dgv.ClearSelection();
                dgv.Rows[row].Selected = true;
                msgs.AddRange(Ui.Messages(menu.PerformClick));
            }
            // Each of the five clicks must produce exactly one message box.
            Assert.AreEqual(5, msgs.Count);
            StringAssert.Contains("選択されていません", msgs[0]);
            StringAssert.Contains("gone.mp3", msgs[1]);
            StringAssert.Contains("song.m4a", msgs[2]);
            StringAssert.Contains("写真がありません", msgs[3]);
            StringAssert.Contains("コメントのみ", msgs[4]);
            // None of the clicks leaves a PDF in the temp folder.
            Assert.IsEmpty(Directory.GetFiles(dir, "*.pdf"));
            form.Close();
        }
    }
}
