/*
 * Builds COMM or USLT frame bytes from the frame's string. The layout is an encoding byte, three
 * fixed language bytes, an empty description with its terminator, then the text and a zero
 * terminator. UTF frames use UTF-16LE with FF FE before both the description and the text; others
 * use the default code page. An empty string returns null, so MP3Write drops the frame.
 */
using System;
using System.Text;


namespace MP3TagLib.DecEncFactory
{
    class EncMultLine : DecEncFrameAbs
    {
        private MP3Frame nowFrame;
        internal override MP3Frame Decode()
        {
            throw new NotSupportedException();
        }
        internal EncMultLine(MP3Frame frm)
        {
            nowFrame = frm;
        }
        internal override MP3Frame Encode()
        {
            if ((string)nowFrame.dataObj == "")
                return null;

            byte[] fmAry;
            if (nowFrame.dataChr == ChrCode.UTF)
            {
                fmAry = Encoding.Unicode.GetBytes((string)nowFrame.dataObj);
                //尻に0x0000をつけたくないのでBOMなしです
            }
            else
            {
                fmAry = Encoding.Default.GetBytes((string)nowFrame.dataObj);
            }

            //ヘッダ作成
            byte[] head = MakeMltLinHead(nowFrame.dataChr);
            //データバイト生成
            byte[] dataconv = MakeDataAry(nowFrame.dataChr, fmAry, head);
            nowFrame.dataObj = dataconv;
            return nowFrame;
        }



        /// <summary>
        /// The extra room is 4 bytes for UTF (2 for the second FF FE and 2 left zero as the
        /// terminator) or 1 zero byte otherwise. Example: UTF text "A" gives 2 + 8 + 4 = 14 bytes;
        /// default text "AB" gives 2 + 5 + 1 = 8 bytes, ending in 00.
        /// </summary>
        private byte[] MakeDataAry(ChrCode chrCode, byte[] bytesData, byte[] head)
        {
            int size = bytesData.Length + head.Length;
            if (chrCode == ChrCode.UTF)
                size += 4;
            else
                size += 1;

            byte[] buf = new byte[size];
            int i = 0;
            for (i = 0; i < head.Length; i++)
            {
                buf[i] = head[i];
            }
            int j = head.Length;
            if (chrCode == ChrCode.UTF)
            {
                buf[j++] = 0xff;
                buf[j++] = 0xfe;
            }

            for (i = 0; i < bytesData.Length; i++)
            {
                buf[j + i] = bytesData[i];
            }
            return buf;
        }

        private byte[] MakeMltLinHead(ChrCode chrCode)
        {
            byte[] head;
            // The UTF header is 8 bytes (encoding byte, language bytes, FF FE and two zero bytes);
            // the default one is 5 bytes, ending in a single zero.
            int size = 4;
            if (chrCode == ChrCode.UTF)
                size += 4;
            else
                size += 1;
            head = new byte[size]; //入力文字
            int i = 0;
            if (chrCode == ChrCode.UTF)
                head[i++] = 0x01;
            else
                head[i++] = 0x00;

            head[i++] = 0x6A;
            head[i++] = 0x70;
            head[i++] = 0x6E;
            if (chrCode == ChrCode.UTF)
            {
                head[i++] = 0xff;
                head[i++] = 0xfe;
                head[i++] = 0x00;
                head[i] = 0x00;
            }
            else
                head[i] = 0x00;

            return head;
        }
    }
}
