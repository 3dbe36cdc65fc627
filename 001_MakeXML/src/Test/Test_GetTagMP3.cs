using System;
using System.Collections.Generic;
using NUnit.Framework;
using MakeXML;
using MLTool;

namespace MakeXML.Test
{
    [TestFixture]
    class Test_GetTagMP3
    {
        private Dictionary<TagName, string> resDic = new Dictionary<TagName, string>();
        private string mp3Path = @"F:\Test\";

        /// <summary>
        /// Init resets the path before each test because every test appends a file name to mp3Path;
        /// without the reset the names would pile up across tests.
        /// </summary>
        [SetUp]
        public void Init()
        {
            mp3Path = @"F:\Test\";
        }

        [Test]
        public void TestNormal()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);

            // A file that exists is expected to give 13 entries, even when it has no tag, as
            // TestNonMP3 and Testタグなし check.
            Assert.AreEqual(13, resDic.Count);
            string ret = "";
            ret = resDic[TagName.Title];
            Assert.AreEqual("さすらい",ret);
        }

        [Test]
        public void TestNonMP3()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "noTag.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(13, resDic.Count);
        }

        [Test]
        public void Test存在しない()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "xyz.mp3";
            resDic = tagM.GetTag(mp3Path);
            // A file that does not exist is expected to give an empty dictionary rather than an
            // exception.
            Assert.AreEqual(0, resDic.Count);
        }

        [Test]
        public void Testタグなし()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "noTag.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(13, resDic.Count);
        }

        [Test]
        public void PICありTest()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);
            // The picture, comment and lyrics tests expect fixed marker strings, not the real
            // data, for these fields.
            if (resDic.ContainsKey(TagName.PIC))
                Assert.AreEqual("*P*", resDic[TagName.PIC]);
            else
                Assert.False(true, "picがない");
            Assert.AreEqual(13, resDic.Count);
        }

        [Test]
        public void ComeありTest()
        {
            GetTagMP3 tagM = new GetTagMP3();
            mp3Path += "01.mp3";
            resDic = tagM.GetTag(mp3Path);
            Assert.AreEqual(13, resDic.Count);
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
            Assert.AreEqual(13, resDic.Count);
            if (resDic.ContainsKey(TagName.Lyrics))
                Assert.AreEqual("*L*", resDic[TagName.Lyrics]);
            else
                Assert.False(true, "lyricがない");
        }
    }
}
