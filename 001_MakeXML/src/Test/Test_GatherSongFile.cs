using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

namespace MakeXML.Test
{
    [TestFixture]
    class Test_GatherSongFile
    {
        /// <summary>
        /// Shared per-fixture dictionary: Add throws on a repeated key if NUnit reuses the instance
        /// across tests that use the same folder.
        /// </summary>
        private Dictionary<string, bool> inpTestData = new Dictionary<string, bool>();

        /// <summary>
        /// The expected counts depend on the contents of a local test drive and the user's Music
        /// folder.
        /// </summary>
        [Test]
        public void Testフォルダなし()
        {
            List<string> testData = new List<string>();
            inpTestData.Add(@"F:\Test",false );
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(5, testData.Count);

        }

        [Test]
        public void Testフォルダ空()
        {
            List<string> testData=new List<string>();
            inpTestData.Add(@"F:\Test\Non", true);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(0, testData.Count);

        }

        [Test]
        public void Testルート()
        {
            List<string> testData = new List<string>();
            inpTestData.Add(@"F:\Test", false);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(5, testData.Count);
        }

        [Test]
        public void Testルート再帰()
        {
            List<string> testData = new List<string>();
            inpTestData.Add(@"F:\Test", true);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            // A recursive search of the same root finds 8 files where the non-recursive search
            // finds 5.
            Assert.AreEqual(8, testData.Count);
        }
        [Test]
        public void TestITunes()
        {
            List<string> testData = new List<string>();
            string itnsF=System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic) + "\\iTunes\\iTunes Music";
            inpTestData.Add(itnsF, false);
            GatherSongFile gatSongFile = new GatherSongFile();
            testData = gatSongFile.GatherInFolder(inpTestData);
            Assert.AreEqual(43, testData.Count);

        }
    }
}
