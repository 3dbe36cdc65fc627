/*
 * Shared base of MP3Read and MP3Write. InitReadChek rejects a path whose extension is not .mp3 in
 * any letter case. It then reads the first ten bytes to find whether a tag is present, its version
 * byte and its size; until it runs, TagVer, TagSize and OrgTagSize keep their defaults (no tag,
 * size 0). MakeMainHeadr later replaces tagSize with the size of the tag about to be written,
 * while orgTagSize keeps the size read from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MP3TagLib
{
    abstract class MP3HeadAbs
    {
        private string mP3file;
        /// <summary>
        /// mP3file is stored before the check because ChkMP3File reads that field, not its
        /// argument.
        /// </summary>
        internal void InitReadChek(string file)
        {
            mP3file = file;
            try
            {
                ChkMP3File(file);
            }
            catch (NotMP3File)
            {
                //NotMP3FileException
                throw new NotMP3File();
            }
            GetTagHeadData(file);
        }
        #region Get Frames(Abstract)
        internal abstract List<MP3Frame> Read();
        internal abstract void Write(List<MP3Frame> data);
        #endregion
        /// <summary>タグ・エリアのバイト数取得</summary>
        internal int OrgTagSize { get { return this.orgTagSize; } }
        /// <summary>タグ・バージョン</summary>
        internal TagVer TagVer { get { return this.ver; } }
        /// <summary>タグ・サイズ</summary>
        internal int TagSize { get { return this.tagSize; } }
        #region シャトルの Private メンバ
        /// <summary> MP3ヘッド情報を得ていきます</summary>
        private void GetTagHeadData(string file)
        {


            // On a file shorter than ten bytes, fewer bytes are read and the rest of headder keeps
            // its earlier contents.
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);

            fs.Read(headder, 0, 10);

            fs.Close();

            if (!HasID3Head(headder))
            {
                ver = TagVer.nothing;
                tagSize = 0;
            }
            else
            {

                int cnt = 3;
                if (headder[cnt] == 0x03)
                    ver = TagVer.ver23;
                else if (headder[cnt] == 0x02)
                    ver = TagVer.ver22;
                else
                    ver = TagVer.verElse;


                // Bytes 6 to 9 hold the size as four base-128 digits, not counting the 10-byte
                // header. Example: 00 00 02 01 gives 2 × 128 + 1 = 257.
                byte[] sizehex = new byte[4];
                int _cnt = 0;
                int k = 6;
                sizehex[_cnt++] = headder[k++];
                sizehex[_cnt++] = headder[k++];
                sizehex[_cnt++] = headder[k++];
                sizehex[_cnt] = headder[k];
                tagSize = Util.Hex2Dec(sizehex, BaseNo.Tag128);

                orgTagSize = tagSize;

            }
        }
        /// <summary>ID3mp3のタグデータのチェック</summary>
        private bool HasID3Head(byte[] headder)
        {

            int i = 0;
            if (headder[i++] != 0x49)
                return false;
            if (headder[i++] != 0x44)
                return false;
            if (headder[i++] != 0x33)
                return false;

            return true;
        }
        /// <summary>mp3File?Mp3タグ付き?</summary>
        private void ChkMP3File(string fil)
        {

            // Only the extension is checked, not the content: "a.Mp3" passes, while a path without
            // an extension gets an empty string and fails.
            string ext = Path.GetExtension(mP3file);
            ext = ext.ToUpper();
            if (ext != ".MP3")
                throw new NotMP3File();
        }
        /// <summary>
        /// Builds a version 3 header with no flags. tagSize is set to the 10 header bytes plus all
        /// frames, rounded up to a multiple of 500; the size written leaves the 10 header bytes out.
        /// </summary>
        internal byte[] MakeMainHeadr(List<MP3Frame> frmFldrWithHead)
        {


            byte[] buf = new byte[10];
            int hedCnt = 0;
            buf[hedCnt++] = 0x49;
            buf[hedCnt++] = 0x44;
            buf[hedCnt++] = 0x33;
            buf[hedCnt++] = 3;
            buf[hedCnt++] = 0;
            buf[hedCnt++] = 0;

            // Example: frames and their headers total 1,234 bytes; adding 10 gives 1,244, which
            // rounds up to 1,500. The header records 1,490, and GetTagData fills the spare bytes
            // with zeros.
            int ttlFrame = GetTtlSize(frmFldrWithHead) + 10;
            ttlFrame = PlusMergn(ttlFrame);
            tagSize = ttlFrame;
            byte[] _hexByt = Util.Dec2Sept(ttlFrame - 10);

            for (int i = 0; i < _hexByt.Length; i++)
            {
                buf[hedCnt++] = _hexByt[i];

            }
            return buf;
        }

        /// <summary>
        /// Always adds a block, even on an exact multiple: 1,000 gives 1,500 and 0 gives 500.
        /// </summary>
        private int PlusMergn(int ttlFrame)
        {
            int mergin = 500;
            int dv = ttlFrame / mergin;
            dv++;
            ttlFrame = dv * mergin;
            return ttlFrame;
        }

        /// <summary>
        /// Needs every frame already encoded to bytes and given a header, as MP3Write.Write does
        /// before calling.
        /// </summary>
        private static int GetTtlSize(List<MP3Frame> frmFldrWithHead)
        {
            int ttlFrame = 0;
            foreach (MP3Frame buf in frmFldrWithHead)
            {
                //サイズを得る
                byte[] frame = (byte[])buf.dataObj;
                ttlFrame += frame.Length;
                ttlFrame += buf.Headder.Length;
            }
            return ttlFrame;
        }
        #endregion

        #region メンバーフィールド
        private byte[] headder = new byte[10];
        private TagVer ver = TagVer.nothing;
        private int tagSize = 0;
        private int orgTagSize = 0;
        #endregion
    }
}
