/*
 * Public entry point. Read checks the file, returns its decoded frames (null when it has no tag)
 * and records the tag version. Write rebuilds the tag from a frame list through MP3Write.
 */
using System;
using System.Collections.Generic;
using MP3TagLib.DecEncFactory;

namespace MP3TagLib
{
    public class MP3Tag
    {

        TagVer tagVer;

        public TagVer TagVer { get { return this.tagVer; } }
        public List<MP3Frame> Read(string mp3file)
        {
            List<MP3Frame> tags;
            try
            {
                MP3HeadAbs mp3 = new MP3Read(mp3file, Func.Test);
                tags = mp3.Read();
                tagVer = mp3.TagVer;
            }
            catch (NotMP3File)
            {
                throw new NotMP3File();
            }

            return tags;
        }
        public void Write(string mp3file, List<MP3Frame> dspData, ChrCode chrCod)
        {
            // The constructor already checks the extension and reads the old header, so a
            // NotMP3File from it is thrown before the try.
            MP3HeadAbs mp3 = new MP3Write(mp3file);

            try
            {
                mp3.Write(dspData);
            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
