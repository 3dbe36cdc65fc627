/*
 * Splits a tag body (the bytes after the 10-byte tag header) into frames with raw data. Separate
 * alternates HasNext and Next over the shared position tagBufPos, which only moves forward.
 * HasNext skips zero padding and checks that an ID follows; Next reads the ID, size and data and
 * leaves the position after them. Version 2.2 frames have 3-byte IDs, mapped to version 3 IDs by
 * ConvV3, and 3-byte sizes with no flags. Version 3 frames have 4-byte IDs, 4-byte sizes and 2
 * flag bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MP3TagLib
{
    class Tag2Frames
    {

        private byte[] tagBuf = null;
        private TagVer tagVer;
        private int tagBufPos = 0;

        internal Tag2Frames(byte[] tag, TagVer ver)
        {
            this.tagBuf = tag;
            tagVer = ver;
        }


        #region フレームを分解する
        internal List<MP3Frame> Separate()
        {
            List<MP3Frame> frames = new List<MP3Frame>();
            while (HasNext())
            {
                MP3Frame rf = Next();
                // Next returns null when the frame header would run past the buffer, and scanning
                // stops.
                if (rf != null)
                    frames.Add(rf);
                else
                    break;

            }
            return frames;
        }
        #endregion
        #region Private method
        private bool HasNext()
        {
            try
            {
                // Reaching the end while skipping zeros throws IndexOutOfRangeException, which
                // here just means only padding remained.
                while (tagBuf[tagBufPos] == 0)
                {
                    tagBufPos++;
                }
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            bool chk = false;

            //フレーム先頭4文字が文字列になっているかに
            //注意して、一つでも違うと考える
            char c;
            int cnt = 0;
            if (this.tagVer == TagVer.ver23)
                cnt = 4;
            else
                cnt = 3;

            for (int i = 0; i < cnt; i++)
            {

                if (tagBuf.Length <= this.tagBufPos + i)
                    return false;
                c = (char)tagBuf[this.tagBufPos + i];
                // Any byte outside A-Z and 0-9 ends the scan, for example lowercase letters or
                // leftover data after the last frame.
                if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                    chk = true;
                else
                    return false;
            }

            return chk;
        }


        private MP3Frame Next()
        {


            string frameIDStr = "";

            int cnt = 0;
            if (tagVer == MP3TagLib.TagVer.ver23)
                cnt = 4;
            else
                cnt = 3;
            // HasNext has already confirmed that these bytes exist.
            for (int i = 0; i < cnt; i++)
            {
                char c = (char)tagBuf[this.tagBufPos + i];
                frameIDStr += c;
            }

            FrameID tagTpID = FrameID.XNOP;

            if (tagVer == TagVer.ver22)
                tagTpID = this.ConvV3(frameIDStr);
            else
            {
                try
                {
                    // Enum.Parse is case-sensitive here. An ID that FrameID does not define is
                    // skipped as XNOP, and the scan goes on.
                    tagTpID = (FrameID)Enum.Parse(typeof(FrameID), frameIDStr);
                }
                catch (Exception)
                {
                    tagTpID = FrameID.XNOP;
                }
            }

            if (tagVer == TagVer.ver22)
                tagBufPos += 3;
            else
                tagBufPos += 4;


            int wkCnt = 0;
            if (tagVer == TagVer.ver22)
            {
                //バイト数の取得
                wkCnt = tagBufPos + 3;
            }
            else
            {
                wkCnt = tagBufPos + 4 + 2;//ヘッダ2Byte
            }
            // The check also guarantees that the first data byte exists, which is read below as
            // the encoding byte. Version 2.2 needs 3 size bytes past the ID; version 3 needs 4
            // size bytes and 2 flag bytes.
            if (tagBuf.Length <= wkCnt)
                return null;

            
            int ttlCnt;
            byte[] hex;
            if (tagVer == TagVer.ver22)
            {
                hex = new byte[3];
                hex[0] = tagBuf[tagBufPos++];
                hex[1] = tagBuf[tagBufPos++];
                hex[2] = tagBuf[tagBufPos++];

                // Example: 00 01 00 gives 256.
                ttlCnt = Util.Hex2Dec(hex, BaseNo.Frame256);
            }
            else
            {
                hex = new byte[4];
                hex[0] = tagBuf[tagBufPos++];
                hex[1] = tagBuf[tagBufPos++];
                hex[2] = tagBuf[tagBufPos++];
                hex[3] = tagBuf[tagBufPos++];

                // Base 256, not base 128: 00 00 01 2C gives 300.
                ttlCnt = Util.Hex2Dec(hex, BaseNo.Frame256);
                //残り（２Byte）文字コード
                tagBufPos += 2;
            }

            // The first data byte is only looked at, not consumed: 0 means the default code page
            // and any other value means UTF. Even a zero-size frame reads this byte.
            int chrcd = tagBuf[tagBufPos];
            ChrCode retU = ChrCode.Default;
            if (chrcd == 0)
                retU = ChrCode.Default;
            else
                retU = ChrCode.UTF;

          
            List<byte> tagDat = new List<byte>();
            // Stops early at the end of the buffer. Example: a size of 70,000 with 500 bytes left
            // yields a 500-byte frame and leaves the position at the end, so HasNext then returns
            // false.
            for (int i = 0; i < ttlCnt; i++)
            {
                //きりのいい箇所から入る65530〜とか、ある大きな値から
                //MP3タグエリアを飛び越えて読んで、Nullまで拾ってくる。
                //なのでここで補正
                tagDat.Add(tagBuf[tagBufPos++]);

                if (tagBuf.Length <= tagBufPos)
                {
                    //もうあきらめます
                    break;
                }

            }

            return new MP3Frame(tagDat.ToArray(), retU, tagTpID);


        }
        #endregion
        #region プロパティ
        //frameIDがバージョン3に以降。convert前提
        private FrameID ConvV3(string IDv2)
        {
            // Unlisted version 2.2 IDs and TCP become XNOP, which the factory gives no coder, so
            // those frames are dropped when read.
            switch (IDv2)
            {
                case ("PIC"):
                    return FrameID.APIC;
                case ("TP1"):
                    return FrameID.TPE1;
                case ("TT2"):
                    return FrameID.TIT2;
                case ("TAL"):
                    return FrameID.TALB;
                case ("TRK"):
                    return FrameID.TRCK;
                case ("TCM"):
                    return FrameID.TCOM;
                case ("TPA"):
                    return FrameID.TPOS;
                case ("TCO"):
                    return FrameID.TCON;
                case ("TCP"):
                    return FrameID.XNOP;
                case ("TEN"):
                    return FrameID.TENC;
                case ("TSS"):
                    return FrameID.TSSE;
                case ("TYE"):
                    return FrameID.TYER;
                case ("UFI"):
                    return FrameID.UFID;
                case ("COM"):
                    return FrameID.COMM;
                case ("ULT"):
                    return FrameID.USLT;

                default:
                    return FrameID.XNOP;

            }
        }
        #endregion

    }
}
