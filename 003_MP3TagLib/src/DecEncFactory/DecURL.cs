/*
 * Decodes UFID frame bytes whole with the system default code page, and the string replaces the
 * frame's data. Unlike the text decoders, it strips no leading or trailing bytes.
 */
using System;
using System.Text;

namespace MP3TagLib.DecEncFactory
{
    class DecURL : DecEncFrameAbs
    {
        internal byte[] dataObj;

        private MP3Frame nowFrame;
        internal override MP3Frame Encode()
        {
            throw new NotSupportedException();
           
        }
        public DecURL(MP3Frame fram)
        {
            nowFrame = fram;
            dataObj = (byte[])fram.dataObj;
        }
        internal override MP3Frame Decode()
        {
           nowFrame.dataObj= Encoding.Default.GetString(dataObj);
           return nowFrame;
        }
    }
}
