/*
 * Reduces APIC frame bytes to the image itself. The constructor drops leading zero bytes, and
 * Decode cuts away everything before the first FF D8 pair, then stores the result back into the
 * same frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MP3TagLib;

namespace MP3TagLib.DecEncFactory
{
    class DecPic : DecEncFrameAbs
    {
       internal byte[] dataObj;
       private MP3Frame nowFrame;
        internal override MP3Frame Encode()
        {
            throw new NotSupportedException();
        }
        internal DecPic(MP3Frame fram)
        {
            nowFrame = fram;
            baseDataAry = (byte[])fram.dataObj;
            dataObj = Util.DelTopNull(baseDataAry);
        }

        internal override MP3Frame Decode()
        {
            byte[] nw = DelToJpgHead(dataObj);
            nowFrame.dataObj = nw;
            return nowFrame;
        }
        //基本的に00だけど、何かの原因でSNDになることが多いので。。。
        private byte[] DelToJpgHead(byte[] dataObj)
        {
            
            List<byte>readData = new List<byte>();
            for (int i = 0; i < dataObj.Length; i++)
            {
                readData.Add(dataObj[i]);
            }

           
            // cnt stops at the index of the D8, so removing cnt-1 bytes keeps the FF. Example: 00
            // 41 FF D8 ends with cnt 3, two bytes go, and FF D8 is left. Data that already starts
            // with FF D8 gives cnt 1 and loses nothing.
            int cnt = 0;
            bool existFF=false;
            foreach (byte bt in readData)
            {
                if (bt==0xFF)
                {
                    existFF = true;
                }
                else
                {
                    if (existFF&&bt==0xD8)
                    {
                        break;
                    }
                    existFF = false;
                }
                cnt++;
            };
            // If no FF D8 pair is found, cnt equals the length and the bytes are kept as they are.
            if (cnt < readData.Count) readData.RemoveRange(0, cnt-1);
            return readData.ToArray();
        }
    }
}
