/*
 * NUnit tests for GetTagMP3.GetTag, run against a temporary folder that is built once through
 * Tests.Mp3Maker and deleted after all tests. Before each test, Init resets mp3Path to the folder
 * plus a separator, and each test appends its own file name. A file that exists is expected to
 * give 15 entries whatever its content, while a missing file gives none. Comment, lyrics and
 * picture are expected as the markers "*C*", "*L*" and "*P*" rather than their text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using MakeXML;
using MLTool;

namespace MakeXML.Test
{
    [TestFixture]
    class Test_GetTagMP3
    {
        /// <summary>
        /// Each test overwrites this with the dictionary GetTag returns, so its starting empty
        /// value is never checked.
        /// </summary>
        private Dictionary<TagName, string> resDic = new Dictionary<TagName, string>();
        private string testDir;
        private string mp3Path;

        /// <summary>
        /// 01.mp3 has a title, a comment, lyrics and a picture; noTag.mp3 is audio with no tag;
        /// notMP3.mp3 holds text.
        /// </summary>
        [OneTimeSetUp]
        public void MakeFiles()
        {
            testDir = Tests.Mp3Maker.TempDir();
            Tests.Mp3Maker.Write(Path.Combine(testDir, "01.mp3"), 3,
                Tests.Mp3Maker.Frame("TIT2", Tests.Mp3Maker.Text("さすらい", true)), Tests.Mp3Maker.Frame("COMM", Tests.Mp3Maker.Lang("comment")),
                Tests.Mp3Maker.Frame("USLT", Tests.Mp3Maker.Lang("lyrics")), Tests.Mp3Maker.Frame("APIC", Tests.Mp3Maker.Pic(Tests.Mp3Maker.Jpeg)));
            Tests.Mp3Maker.Write(Path.Combine(testDir, "noTag.mp3"), 0);
            // The name ends in .mp3 but the content is plain text, so this checks how GetTag
            // handles a file that is not really MP3.
            File.WriteAllText(Path.Combine(testDir, "notMP3.mp3"), "not an mp3");
        }

        [OneTimeTearDown]
        public void RemoveFiles()
        {
            // The recursive delete removes the folder together with the three files written in
            // MakeFiles.
            Directory.Delete(testDir, true);
        }

        [SetUp]
        public void Init()
        {
            // Needs to run before every test because each test appends to mp3Path with +=; without
            // the reset, the file names would pile up across tests.
            mp3Path = testDir + Path.DirectorySeparatorChar;
        }

        [Test]
        public void TestNormal()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);

            // A file that exists is expected to give 15 entries, even when it has no tag, as
            // TestNonMP3 and Testタグなし check.
            Assert.AreEqual(15, resDic.Count);
            string ret = "";
            // Title is expected to hold the text written into the TIT2 frame in MakeFiles.
            ret = resDic[TagName.Title];
            Assert.AreEqual("さすらい",ret);
        }

        [Test]
        public void TestNonMP3()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "notMP3.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(15, resDic.Count);
        }

        [Test]
        public void Test存在しない()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "xyz.mp3";
            resDic = tagM.GetTag(mp3Path);
            // A path that does not exist gives an empty dictionary, unlike the 15 entries for a
            // file that exists but is unreadable or has no tag.
            Assert.AreEqual(0, resDic.Count);
        }

        [Test]
        public void Testタグなし()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "noTag.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(15, resDic.Count);
        }

        [Test]
        public void PICありTest()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);
            // The APIC frame is expected to show up under JacUrl as the marker "*P*", not as the
            // picture data; a missing key fails the test outright.
            if (resDic.ContainsKey(TagName.JacUrl))
                Assert.AreEqual("*P*", resDic[TagName.JacUrl]);
            else
                Assert.False(true, "picがない");
            Assert.AreEqual(15, resDic.Count);
        }

        [Test]
        public void ComeありTest()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(15, resDic.Count);
            // The COMM frame is reported only as the marker "*C*".
            if (resDic.ContainsKey(TagName.Comment))
                Assert.AreEqual("*C*", resDic[TagName.Comment]);
            else
                Assert.False(true, "ommentがない");
        }

        [Test]
        public void LyricありTest()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(15, resDic.Count);
            // The USLT frame is reported only as the marker "*L*".
            if (resDic.ContainsKey(TagName.Lyric))
                Assert.AreEqual("*L*", resDic[TagName.Lyric]);
            else
                Assert.False(true, "lyricがない");
        }
    }
}
