/*
 * Builds APIC frame bytes by putting a fixed 14-byte header in front of the picture and storing
 * the result back into the frame. MP3Write has already checked that the bytes start with FF D8,
 * and DecPic cuts back to that marker on reading.
 */
using System;
using MP3TagLib;

namespace MP3TagLib.DecEncFactory
{
    class EncPic : DecEncFrameAbs
    {
        private MP3Frame nowFrame;
        internal override MP3Frame Decode()
        {
            throw new NotSupportedException();
        }
        internal EncPic(MP3Frame frm)
        {

            nowFrame = frm;

        }
        internal override MP3Frame Encode()
        {
            byte[] fmAry = (byte[])nowFrame.dataObj;

            byte[] head = MakePicHead();
            byte[] dataconv = MakeDataAry(fmAry, head);

            nowFrame.dataObj = dataconv;

            return nowFrame;
        }

        /// <summary>
        /// Plain concatenation, header first: a 1,000-byte image becomes 1,014 bytes.
        /// </summary>
        private byte[] MakeDataAry(byte[] bytesData, byte[] head)
        {
            int size = bytesData.Length + head.Length;
            byte[] buf = new byte[size];
            int i = 0;
            for (i = 0; i < head.Length; i++)
            {
                buf[i] = head[i];
            }
            int j = head.Length;

            for (i = 0; i < bytesData.Length; i++)
            {
                buf[j + i] = bytesData[i];
            }
            return buf;
        }

        private byte[] MakePicHead()
        {
            byte[] head;
            // 12 + 2 gives 14 bytes. Indices 0 to 12 are set below and index 13 keeps the zero it
            // got at allocation, so the header ends in three zero bytes.
            int size = 12;


            size += 2;
            //終の印
            head = new byte[size]; //入力文字
            int i = 0;
            head[i++] = 0x00; //0byoume
            head[i++] = 0x69; //1byoume
            head[i++] = 0x6d; //2byoume
            head[i++] = 0x61; //3byoume
            head[i++] = 0x67; //4byoume
            head[i++] = 0x65; //5byoume
            head[i++] = 0x2f; //6byoume
            head[i++] = 0x6a; //7
            head[i++] = 0x70; //8
            head[i++] = 0x65; //9byoume
            head[i++] = 0x67; //10byoume
            head[i++] = 0x00; //11byoume
            head[i] = 0x00; //12byoume



            return head;

        }

    }
}
