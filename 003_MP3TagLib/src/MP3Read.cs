/*
 * Reads the tag of one file. In Test mode the constructor runs the shared header check, caps the
 * tag size at what the file can hold and allocates the buffer. Read fills that buffer from byte 10
 * onward, splits it into frames with Tag2Frames and decodes each frame the factory has a decoder
 * for, leaving the rest out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MP3TagLib;

namespace MP3TagLib
{
    class MP3Read : MP3HeadAbs
    {
        List<MP3Frame> frames = new List<MP3Frame>();

        byte[] tagArea;
        string mp3file;
        TagVer tagVer = TagVer.nothing;



        internal override void Write(List<MP3Frame> data)
        {
            throw new NotSupportedException();
        }
        public MP3Read(string file, Func fncMode)
        {
            // In any other mode InitReadChek is skipped, so TagSize stays 0 and Read returns null.
            if (fncMode == Func.Test)
            {
                try
                {
                    InitReadChek(file);
                }
                catch (NotMP3File)
                {
                    throw new NotMP3File();
                }
            }
            mp3file = file;

            tagVer = this.TagVer;

            int tagSize = this.TagSize;
            if (tagSize > 0)
            {
                //タグ領域はファイルの大きさを超えない
                long available = new FileInfo(file).Length - 10;
                // Example: a header claiming 5,000 bytes in a 3,000-byte file gives a 2,990-byte
                // buffer; a file under 10 bytes gives 0.
                if (tagSize > available)
                    tagSize = (int)Math.Max(0, available);
            }

            tagArea = new byte[tagSize];
        }
        /// <summary>
        /// Returns null, not an empty list, for a file without a tag.
        /// </summary>
        internal override List<MP3Frame> Read()
        {
            //タグなしファイルならば
            if (TagSize == 0)
                return null;
            GetTagArea(mp3file);


            Tag2Frames tgs = new Tag2Frames(tagArea,tagVer);
            frames = tgs.Separate();

            List<MP3Frame> backDat = new List<MP3Frame>();

            foreach (MP3Frame fram in frames)
            {
                var t = DecEncFactory.DecEncFact.SetMethod(fram, Func.Read);
              
                if (t == null)
                    continue;

                // Decode replaces the frame's data with the decoded value and returns the same
                // object.
                MP3Frame tmpA = t.Decode();
                    backDat.Add(tmpA);
                
            }

            return backDat;
        }

        private void GetTagArea(string mP3file)
        {
            int i;
            FileStream fs = new FileStream(mP3file, FileMode.Open, FileAccess.Read);
            //10byte目からタグ領域
            Int64 l = 10;
            int cnt = 0;

            fs.Seek(l, SeekOrigin.Begin);
            

            // Stops when the buffer is full or the file ends. Unread bytes stay zero, and
            // Tag2Frames skips trailing zeros as padding.
            while (cnt < tagArea.Length && (i = fs.ReadByte()) != -1)
            {
            
                tagArea[cnt] = (byte)i;
                if (cnt >= tagArea.Length-1)
                {
                    break;
                }
                cnt++;

            }

            fs.Close();
        }

    }
}
