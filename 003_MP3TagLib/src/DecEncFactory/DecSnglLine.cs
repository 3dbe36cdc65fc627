/*
 * Turns a single-line text frame (TPE1, TIT2 and the other T frames the factory routes here) into
 * a string. A zero first byte means the default code page and anything else means UTF-16LE.
 * Util.GetRealStr strips the encoding byte, the byte order mark and zero padding before decoding.
 */
using System;
using System.Text;

namespace MP3TagLib.DecEncFactory
{
    class DecSnglLine : DecEncFrameAbs
    {
        byte[] dataObj;
        private MP3Frame nowFrame;
        internal override MP3Frame Encode()
        {
            throw new NotSupportedException();
        }
        internal DecSnglLine(MP3Frame fram)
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
    }

}
