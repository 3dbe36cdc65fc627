/*
 * Turns the raw bytes of a COMM or USLT frame into a string. A zero first byte selects the system
 * default code page, and any other value selects UTF-16LE. Before decoding, Util.GetRealStr
 * removes the encoding byte, the three-byte language field, byte order marks and zero padding. The
 * string then replaces the bytes in the same MP3Frame.
 */
using System;
using System.Text;
using MP3TagLib;

namespace MP3TagLib.DecEncFactory
{
    class DecMultLine : DecEncFrameAbs
    {

        internal byte[] dataObj;

        ChrCode code = ChrCode.Default;
        private MP3Frame nowFrame;
        internal override MP3Frame Encode()
        {
            throw new NotSupportedException();
        }
        internal DecMultLine(MP3Frame fram)
        {
            nowFrame = fram;
            dataObj = (byte[])fram.dataObj;
        }

        internal override MP3Frame Decode()
        {

            ChrCode u;
            if (dataObj[0] == 0)
                u = ChrCode.Default;
            else
                u = ChrCode.UTF;

            byte[] prop = Util.GetRealStr(dataObj, this.nowFrame.frameID);

            if (u == ChrCode.UTF)
                nowFrame.dataObj = Encoding.Unicode.GetString(prop);
            else
                nowFrame.dataObj = Encoding.Default.GetString(prop);

            return nowFrame;
        }

        private int SerchDataTop(byte[] dataObj)
        {
            int cnt = "1eng".Length;
            if (this.code == ChrCode.UTF)
                cnt += 2;

            //"1eng"

            return cnt;
        }

    }
}
