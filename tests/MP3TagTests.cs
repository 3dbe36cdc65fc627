/*
 * Tests MP3Tag's reading and writing of ID3v2 tags on files built by Mp3Maker's Write, Frame,
 * Text, Lang and Pic helpers. Read returns MP3Frame objects, each with a frameID and a decoded
 * dataObj, and sets TagVer. Frames turns that list into a dictionary keyed by ID. The cases cover
 * v2.3 and v2.2 frame IDs, frames that are skipped, files with no tag or the wrong extension, and
 * Write replacing a tag while keeping the audio that follows it byte for byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MP3TagLib;
using NUnit.Framework;
using static Tests.Mp3Maker;

namespace Tests
{
    [TestFixture]
    public class MP3TagTests : WindowTest
    {
        private static Dictionary<FrameID, object> Frames(List<MP3Frame> frames)
        {
            // Only the first frame of each ID is kept, so duplicate IDs don't make ToDictionary
            // throw.
            return frames.GroupBy(f => f.frameID).ToDictionary(g => g.Key, g => g.First().dataObj);
        }

        [Test]
        public void Read_v23_DecodesTextCommentLyricsPictureAndUfid()
        {
            // The TCON frame holds only encoding byte 1 and a UTF-16 byte-order mark and no text,
            // so it must decode to an empty string.
            string mp3 = Write(Path.Combine(dir, "a.mp3"), 3,
                Frame("TIT2", Text("さすらい", true)), Frame("TPE1", Text("Artist")), Frame("TYER", Text("2001")),
                Frame("TALB", Text("一期一会", true)), Frame("TCOM", Text("第一", true)), Frame("TCON", new byte[] { 1, 0xFF, 0xFE }),
                Frame("COMM", Lang("comment")), Frame("USLT", Lang("lyrics")),
                Frame("APIC", Pic(Jpeg)), Frame("UFID", new byte[] { 0x41, 0x42 }));
            MP3Tag tag = new MP3Tag();
            var f = Frames(tag.Read(mp3));

            // TagVer is set by Read from the file's header.
            Assert.AreEqual(TagVer.ver23, tag.TagVer);
            Assert.AreEqual("さすらい", f[FrameID.TIT2]);
            Assert.AreEqual("Artist", f[FrameID.TPE1]);
            Assert.AreEqual("2001", f[FrameID.TYER]);
            // 一 is 00 4E in UTF-16LE: neither a leading nor a trailing zero byte is lost
            Assert.AreEqual(new[] { "一期一会", "第一", "" }, new[] { f[FrameID.TALB], f[FrameID.TCOM], f[FrameID.TCON] });
            Assert.AreEqual("comment", f[FrameID.COMM]);
            Assert.AreEqual("lyrics", f[FrameID.USLT]);
            // APIC's dataObj is the JPEG bytes alone, equal to Jpeg, without the frame's picture
            // header fields.
            CollectionAssert.AreEqual(Jpeg, (byte[])f[FrameID.APIC]);
            Assert.AreEqual("AB", f[FrameID.UFID]);

            // a picture that is not a JPEG is kept whole
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            byte[] pic = (byte[])tag.Read(Write(Path.Combine(dir, "png.mp3"), 3, Frame("APIC", Pic(png))))[0].dataObj;
            // Only the tail is compared: the returned bytes must end with the whole picture.
            CollectionAssert.AreEqual(png, pic.Skip(pic.Length - png.Length));
        }

        [Test]
        public void Read_v22_MapsThreeCharacterIds()
        {
            // v2.2 uses three-character IDs, which Read maps to the four-character FrameID values.
            string mp3 = Write(Path.Combine(dir, "b.mp3"), 2,
                Frame("TT2", Text("Title")), Frame("TP1", Text("Artist", true)),
                Frame("TCP", Text("1")), Frame("COM", Lang("c")), Frame("PIC", Pic(Jpeg)));
            MP3Tag tag = new MP3Tag();
            List<MP3Frame> frames = tag.Read(mp3);
            var f = Frames(frames);

            Assert.AreEqual(TagVer.ver22, tag.TagVer);
            Assert.AreEqual("Title", f[FrameID.TIT2]);
            Assert.AreEqual("Artist", f[FrameID.TPE1]);
            Assert.AreEqual("c", f[FrameID.COMM]);
            CollectionAssert.AreEqual(Jpeg, (byte[])f[FrameID.APIC]);
            // Of the five frames only TCP has no mapping, leaving four.
            Assert.AreEqual(4, frames.Count, "TCP is skipped");
        }

        [Test]
        public void Read_UnknownFrameIsSkippedAndTheScanGoesOn()
        {
            string mp3 = Write(Path.Combine(dir, "c.mp3"), 3,
                Frame("PRIV", new byte[] { 1, 2, 3 }), Frame("TCMP", Text("1")), Frame("TIT2", Text("after")));
            var frames = new MP3Tag().Read(mp3);
            Assert.AreEqual(1, frames.Count);
            Assert.AreEqual("after", frames[0].dataObj);
        }

        [Test]
        public void Read_NoTagAndWrongExtension()
        {
            MP3Tag tag = new MP3Tag();
            // Version 0 writes no tag: Read returns null and TagVer becomes nothing.
            Assert.IsNull(tag.Read(Write(Path.Combine(dir, "none.mp3"), 0)));
            Assert.AreEqual(TagVer.nothing, tag.TagVer);
            // A well-formed tag in a .wav file still throws NotMP3File, so the extension alone
            // decides.
            Assert.Throws<NotMP3File>(() => tag.Read(Write(Path.Combine(dir, "d.wav"), 3, Frame("TIT2", Text("x")))));
        }

        [Test]
        public void Write_RoundTripKeepsAudioAndDropsEmptyText()
        {
            string mp3 = Write(Path.Combine(dir, "w.mp3"), 3, Frame("TIT2", Text("old")), Frame("TCON", Text("Pop")));
            // the last byte of the old tag is not padding: it must not be copied
            byte[] old = File.ReadAllBytes(mp3);
            // Puts a non-zero byte in the old tag's last position, just before Audio, so a Write
            // that counts it as audio would shift the audio by one byte.
            old[old.Length - Audio.Length - 1] = 0x41;
            File.WriteAllBytes(mp3, old);
            // The empty TALB text must not be written.
            List<MP3Frame> frames = new List<MP3Frame>
            {
                new MP3Frame("新しい題", ChrCode.UTF, FrameID.TIT2),
                new MP3Frame("Artist", ChrCode.Default, FrameID.TPE1),
                new MP3Frame("", ChrCode.Default, FrameID.TALB),
                new MP3Frame("コメント", ChrCode.UTF, FrameID.COMM),
                new MP3Frame("歌詞", ChrCode.Default, FrameID.USLT),
                new MP3Frame(Jpeg, ChrCode.Default, FrameID.APIC),
            };
            new MP3Tag().Write(mp3, frames, ChrCode.Default);

            byte[] bytes = File.ReadAllBytes(mp3);
            // Bytes 6 to 9 of the ID3v2 header are a synchsafe size, 7 bits each. For 0,0,1,0 the
            // size is 128, and the tag ends at byte 10 + 128.
            int size = (bytes[6] << 21) | (bytes[7] << 14) | (bytes[8] << 7) | bytes[9];
            Assert.AreEqual(0, bytes[10 + size - 1], "the tag ends in padding");
            CollectionAssert.AreEqual(Audio, bytes.Skip(10 + size).ToArray(), "the audio follows the tag byte for byte");

            var f = Frames(new MP3Tag().Read(mp3));
            Assert.AreEqual("新しい題", f[FrameID.TIT2]);
            Assert.AreEqual("Artist", f[FrameID.TPE1]);
            Assert.AreEqual("コメント", f[FrameID.COMM]);
            Assert.AreEqual("歌詞", f[FrameID.USLT]);
            CollectionAssert.AreEqual(Jpeg, (byte[])f[FrameID.APIC]);
            Assert.IsFalse(f.ContainsKey(FrameID.TALB), "empty text is dropped");
            // The old TCON is gone: Write replaces the whole tag and doesn't merge into it.
            Assert.IsFalse(f.ContainsKey(FrameID.TCON), "the old tag is replaced");

            // a file with no tag keeps all of its audio after the new tag, even one named tmp.mp3 in the working folder
            string plain = Write(Path.Combine(dir, "tmp.mp3"), 0);
            string cwd = Environment.CurrentDirectory;
            // With the working folder set to dir, the relative name "tmp.mp3" is the same file as
            // plain. The finally restores the folder for later tests.
            Environment.CurrentDirectory = dir;
            try { new MP3Tag().Write("tmp.mp3", new List<MP3Frame> { new MP3Frame("t", ChrCode.Default, FrameID.TIT2) }, ChrCode.Default); }
            finally { Environment.CurrentDirectory = cwd; }
            bytes = File.ReadAllBytes(plain);
            size = (bytes[6] << 21) | (bytes[7] << 14) | (bytes[8] << 7) | bytes[9];
            CollectionAssert.AreEqual(Audio, bytes.Skip(10 + size).ToArray());
            // The new tag reads back with its single title frame.
            Assert.AreEqual("t", new MP3Tag().Read(plain)[0].dataObj);
        }

        [Test]
        public void Write_NotJpegLeavesTheFileAsItWas()
        {
            string mp3 = Write(Path.Combine(dir, "j.mp3"), 3, Frame("TIT2", Text("keep")));
            byte[] before = File.ReadAllBytes(mp3);
            // Neither picture, one of them a single byte, is a JPEG.
            foreach (byte[] pic in new[] { new byte[] { 0x89, 0x50, 0x4E, 0x47 }, new byte[] { 0xFF } })
            {
                var frames = new List<MP3Frame> { new MP3Frame("x", ChrCode.Default, FrameID.TIT2), new MP3Frame(pic, ChrCode.Default, FrameID.APIC) };
                Assert.Throws<NotJPEG>(() => new MP3Tag().Write(mp3, frames, ChrCode.Default));
            }
            // Both failed writes left the file byte for byte as it was.
            CollectionAssert.AreEqual(before, File.ReadAllBytes(mp3));
        }
    }
}
