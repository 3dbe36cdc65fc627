/*
 * Builds single-line text frame bytes from the frame's string: the encoding byte, FF FE for UTF,
 * the text, then zero terminator bytes left over from allocation. An empty string returns null, so
 * the frame is dropped.
 */
using System;
using System.Text;

namespace MP3TagLib.DecEncFactory
{
    class EncSnglLine : DecEncFrameAbs
    {
        private MP3Frame nowFrame;
        internal override MP3Frame Decode()
        {
            throw new NotSupportedException();
        }
        internal EncSnglLine(MP3Frame frm)
        {
            nowFrame = frm;
        }
        internal override MP3Frame Encode()
        {
            if ((string)nowFrame.dataObj == "")
                return null;

            byte[] fmAry;
            byte jm;
            if (nowFrame.dataChr == ChrCode.UTF)
            {
                fmAry = Encoding.Unicode.GetBytes((string)nowFrame.dataObj);
                //UTFの場合3バイトターミネータを使用

                jm = 0x01;
            }
            else
            {
                fmAry = Encoding.Default.GetBytes((string)nowFrame.dataObj);
                jm = 0x00;
            }

            // The size is the text plus 5 for UTF (1 encoding byte, 2 BOM bytes, 2 zero terminator
            // bytes) or the text plus 2 otherwise (1 encoding byte, 1 zero). Example: default "AB"
            // gives 00 41 42 00; UTF "A" gives 01 FF FE 41 00 00 00.
            int size = 2;
            //データ変換
            // "00"+"FF","FE"+(int)bufSiz+NUL

            if (nowFrame.dataChr == ChrCode.UTF)
                size += fmAry.Length + 3;
            else
                size += fmAry.Length;


            byte[] bufAry = new byte[size];
            int cnt = 0;
            bufAry[cnt++] = jm;

            if (nowFrame.dataChr == ChrCode.UTF)
            {
                bufAry[cnt++] = 0xFF;
                bufAry[cnt++] = 0xFE;
            }

            for (int i = 0; i < fmAry.Length; i++)
            {
                bufAry[cnt++] = fmAry[i];  //コン通
            }

            nowFrame.dataObj = bufAry;

            return nowFrame;

        }
    }
}
