/*
 * Byte helpers for the reader and writer. They trim leading zero bytes and strip a text frame's
 * encoding byte, language field, byte order marks and zero padding before decoding. They also
 * convert sizes between int and big-endian digit bytes: base 128 for the tag size and base 256 for
 * frame sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MP3TagLib
{
    static class Util
    {
        /// <summary>冒頭にNullがあれば削除</summary>
        internal static byte[] DelTopNull(byte[] _cont)
        {
            // top stays 0 when no nonzero byte is found, so an all-zero or empty array comes back
            // as an unchanged copy. Example: 00 00 FF D8 gives FF D8.
            int i = 0;
            int top = 0;
            #region 冒頭のヌル除去
            //このメソッドは冒頭Nullを、認めないので
            //以下で除去0クリアーする

            for (i = 0; i < _cont.Length; i++)
            {
                if (_cont[i] != 0)
                {
                    top = i;
                    break;
                }
            }
            int j = _cont.Length - top;
            byte[] buf = new byte[j];
            int c = 0;
            for (i = top; i < _cont.Length; i++)
            {
                buf[c++] = _cont[i];
                if (c >= j)
                    break;

            }

            #endregion
            return buf;
        }
        /// <summary>ヌルを除去し文字コードを除いたバイトデータを返すメソッド</summary>
        internal static byte[] GetRealStr(byte[] dataObj, FrameID frameID)
        {
            // Example: a UTF COMM frame as 01, three language bytes, FF FE 00 00, FF FE 41 00 00
            // 00. It loses the encoding byte, the language bytes, the first mark, then the two
            // zeros and the second mark, and DelTopEndNull leaves 41 00.
            List<byte> bufList = new List<byte>();

            for (int i = 0; i < dataObj.Length; i++)
            {
                bufList.Add(dataObj[i]);
            }


            #region 文字コード
            ChrCode u = ChrCode.Default;

            // Empty data throws InvalidOperationException from First. Only a value of exactly 1
            // selects UTF here.
            if (bufList.First() == 1)
                u = ChrCode.UTF;

            //先頭を１Byte消す
            //3バイト文字のCOMMとUSLTの場合はJapaneseを消す
            bufList.RemoveAt(0);

            // Fewer than three bytes left throws ArgumentException.
            if (frameID == FrameID.COMM || frameID == FrameID.USLT)
                bufList.RemoveRange(0, 3);

            if (u == ChrCode.UTF)
            {
                bufList = DelBOM(bufList);
                // The second pass removes the mark in front of the text, after the description's
                // terminating zeros.
                if (frameID == FrameID.COMM || frameID == FrameID.USLT)
                    bufList = DelBOM(bufList);
            }

            bufList = DelTopEndNull(bufList, u);

            #endregion
            byte[] buf =
                      bufList.ToArray();

            return buf;
        }



        /// <summary>前段の00や、ドットは元々書式データなので削除</summary>
        private static List<byte> DelTopEndNull(List<byte> bufList, ChrCode cod)
        {

            // A UTF-16LE character can start with a zero byte, so leading zeros go only from other text.
            if (cod != ChrCode.UTF) bufList = DelTopNull(bufList);
            // Reversed so trailing zeros can be counted from the front. Example: UTF "AB" as 41 00
            // 42 00 00 00 reverses to 00 00 00 42 00 41 and loses three zeros. At 3 bytes it is
            // odd, so it gets a zero back and returns as 41 00 42 00.
            bufList.Reverse();
            int cnt = 0;
            foreach (byte bt in bufList)
            {
                if (bt != 0)
                    break;

                cnt++;
            }
            bufList.RemoveRange(0, cnt);

            // An empty list is returned empty, and a single default-code-page byte is returned
            // unchanged.
            if (bufList.Count <= 1)
            {
                if (cod == ChrCode.UTF && bufList.Count == 1)
                {
                    //UTFの場合2バイトターミネータを予め加えて置く
                    // UTFLE で作成するののためです※１
                    bufList.Insert(0, 0x00);
                }

                bufList.Reverse();
                return bufList;
            }

            // When trailing zeros were removed from a UTF-16LE string, the high byte of the last
            // character can go too. For UTF-16 only, if an odd number of bytes remains, a zero is
            // put back; default-encoded text is left as it is.
            if (cod == ChrCode.UTF && bufList.Count % 2 == 1)
                bufList.Insert(0, 0x00);


            bufList.Reverse();


            return bufList;

        }

        /// <summary>
        /// The checks allow for FF FE, a lone FE, or FE left over after a stray 00, and stop when
        /// the list becomes empty.
        /// </summary>
        private static List<byte> DelBOM(List<byte> bufList)
        {
            //バイトオーダーマーク"FF FE"除去

            bufList = DelTopNull(bufList);

            if (bufList.Count > 0 && bufList.First() == 0xff)    //OneByte
                bufList.RemoveAt(0);
            if (bufList.Count > 0 && (bufList.First() == 0xfe || bufList.First() == 0x00))    //OneByte
                bufList.RemoveAt(0);
            if (bufList.Count > 0 && bufList.First() == 0xfe)    //Second Byte
                bufList.RemoveAt(0);


            return bufList;
        }

        private static List<byte> DelTopNull(List<byte> bufList)
        {
            // Removes from and returns the same list object.
            int cnt = 0;
            foreach (byte bt in bufList)
            {
                if (bt != 0)
                    break;

                cnt++;
            }
            if (cnt > 0)
                bufList.RemoveRange(0, cnt);

            return bufList;
        }

        /// <summary>フレーム数からバイトサイズを割り出す</summary>
        internal static int Hex2Dec(byte[] _hex, BaseNo baseNo)
        {
            // Lengths other than 3 or 4 give 0. Example with 4 bytes: 00 00 02 01 is 257 in base
            // 128 and 513 in base 256.
            int radix = 0;
            switch (baseNo)
            {
                case (BaseNo.Tag128):
                    radix = 128;
                    break;
                case (BaseNo.Frame256):
                    radix = 256;
                    break;

                default:
                    return 0;
            }

            int ret = 0;
            if (_hex.Length == 4)
            {
                ret = _hex[0] * radix * radix * radix;
                ret += _hex[1] * radix * radix;
                ret += _hex[2] * radix;
                ret += _hex[3];
            }
            else if (_hex.Length == 3)
            {
                ret = _hex[0] * radix * radix;
                ret += _hex[1] * radix;
                ret += _hex[2];
            }

            return ret;
        }

        /// <summary>タグヘッダに書き込むフレームデータのバイト数を計算するメソッド</summary>
        internal static byte[] Dec2Sept(int ttlFrame)
        {
            byte[] hex = new byte[4];
            // Writes big-endian base-128 digits. Example: 1,490 gives 00 00 0B 52, since 11 × 128
            // + 82 = 1,490. Values from 128^4 up lose their top part.
            for (int i = (4 - 1); i >= 0; i--)
            {
                hex[i] = Convert.ToByte(ttlFrame % 0x80);
                ttlFrame = ttlFrame / 0x80;

            }
            return hex;
        }

        /// <summary>フレームデータの大きさを計算して返すer</summary>
        internal static byte[] Dec2Hex(int _dec)
        {
            byte[] hex = new byte[4];
            // Writes big-endian base-256 digits. Example: 300 gives 00 00 01 2C; only the lowest
            // four bytes of the value are kept.
            for (int i = (4 - 1); i >= 0; i--)
            {
                hex[i] = Convert.ToByte(_dec % 0x100);
                _dec = _dec / 0x100;

            }
            return hex;
        }
    }
}
