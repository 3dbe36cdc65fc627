/*
 * NUnit tests of GatherSongFile.GatherInFolder. A one-time setup builds a tree of empty files
 * under a random temporary folder, and each test passes a folder map and checks how many paths
 * come back. Tag reading is not exercised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace MakeXML.Test
{
    [TestFixture]
    class Test_GatherSongFile
    {
        /// <summary>
        /// NUnit reuses the fixture instance, so the dictionary is made anew before each test.
        /// </summary>
        private Dictionary<string, bool> inpTestData = new Dictionary<string, bool>();
        private string testDir;

        /// <summary>
        /// Test holds 5 songs (.mp3, .MP3, .m4a, .wma) and 2 other files at its top, 3 more songs in
        /// Test\Sub, and an empty folder Test\Non.
        /// </summary>
        [OneTimeSetUp]
        public void MakeFolders()
        {
            // A random name keeps separate runs apart and lets teardown delete the whole tree.
            testDir = Path.Combine(Path.GetTempPath(), "mltool-gather-" + Path.GetRandomFileName());
            foreach (string f in new[] { "Test/01.mp3", "Test/02.MP3", "Test/03.m4a", "Test/04.wma", "Test/05.mp3", "Test/a.txt", "Test/b.jpg",
                "Test/Sub/06.mp3", "Test/Sub/07.m4a", "Test/Sub/Deep/08.mp3", "iTunes/iTunes Music/Artist/Album/09.mp3", "iTunes/iTunes Music/10.m4a" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(testDir, f)));
                // The files hold no data; only their names and extensions are used.
                File.WriteAllText(Path.Combine(testDir, f), "");
            }
            // Non is created separately because the loop only creates folders that hold files.
            Directory.CreateDirectory(Path.Combine(testDir, "Test", "Non"));
        }

        [OneTimeTearDown]
        public void RemoveFolders()
        {
            // Deletes the whole tree recursively after all tests have run.
            Directory.Delete(testDir, true);
        }

        [SetUp]
        public void Init()
        {
            inpTestData = new Dictionary<string, bool>();
        }

        [Test]
        public void Testフォルダなし()
        {
            List<string> testData = new List<string>();
            inpTestData.Add(Path.Combine(testDir, "Test"),false );
            // A folder in the map that does not exist is expected to be ignored, so the result
            // equals the non-recursive count for Test alone.
            inpTestData.Add(Path.Combine(testDir, "NoSuchFolder"), true);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(5, testData.Count);

        }

        [Test]
        public void Testフォルダ空()
        {
            List<string> testData=new List<string>();
            // An existing but empty folder yields no paths, even when it is searched recursively.
            inpTestData.Add(Path.Combine(testDir, "Test", "Non"), true);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(0, testData.Count);

        }

        [Test]
        public void Testルート()
        {
            List<string> testData = new List<string>();
            // Non-recursive search: only the five top-level songs count. The .txt and .jpg files
            // are expected to be excluded, while .wma and both cases of the .mp3 extension count.
            inpTestData.Add(Path.Combine(testDir, "Test"), false);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(5, testData.Count);
        }

        [Test]
        public void Testルート再帰()
        {
            List<string> testData = new List<string>();
            // Recursive search adds Sub and Sub\Deep: 5 + 2 + 1 = 8.
            inpTestData.Add(Path.Combine(testDir, "Test"), true);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(8, testData.Count);
        }
        [Test]
        public void TestITunes()
        {
            List<string> testData = new List<string>();
            string itnsF = Path.Combine(testDir, "iTunes", "iTunes Music");
            inpTestData.Add(itnsF, false);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(2, testData.Count);

        }
    }
}
