/*
 * Rewrites a file's tag. The constructor reads the old header so the old tag size is known. Write
 * encodes each frame, skipping frames without an encoder, empty pictures and empty strings, and
 * rejects pictures that do not start with FF D8. Each kept frame gets a 10-byte header;
 * MakeMainHeadr then sizes the new tag and GetTagData lays header and frames into a zero-padded
 * buffer of that size. AppendTagSnd writes that buffer plus the audio after the old tag to a
 * temporary file, which then replaces the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MP3TagLib.DecEncFactory;

namespace MP3TagLib
{
    class MP3Write : MP3HeadAbs
    {
        private string tagetMP3;
        internal override List<MP3Frame> Read()
        {
            throw new NotSupportedException();
        }
        public MP3Write( string file)
        {
            tagetMP3 = file;

            InitReadChek(file);
        }

        internal override void Write(List<MP3Frame> data)
        {


            List<MP3Frame> writeFolder = new List<MP3Frame>();

            foreach (MP3Frame Amp3 in data)
            {
                //Frameモードの切り替え

                DecEncFrameAbs DecEncAbs = DecEncFact.SetMethod(Amp3, Func.Write);
                // No encoder exists for UFID or XNOP frames, so they are not carried into the new
                // tag.
                if (DecEncAbs == null)
                    continue;
                //Picのサイズチェック
                if (Amp3.frameID == FrameID.APIC)
                {
                    // An empty picture is skipped silently. A non-JPEG one throws NotJPEG and
                    // abandons the whole write before the file is touched.
                    if (Amp3.dataObj == null) continue;
                  
                    byte[] cont=(byte[])Amp3.dataObj;
                    if (cont.Length == 0)
                        continue;
                    try
                    {
                        IsJpeg(Amp3);
                    }
                    catch (NotJPEG)
                    {
                        throw new NotJPEG();
                    }
                }

                // Encode stores bytes in the caller's MP3Frame, so frames that reach this point
                // hold encoded bytes instead of strings afterwards.
                MP3Frame wriHedFrm = DecEncAbs.Encode();
                if (wriHedFrm==null)
                    continue;
                
                    //ヘッダー作る
                    wriHedFrm.Headder = MakeFrameHead(wriHedFrm);
                //ここまで行けばまともなもの

                writeFolder.Add(wriHedFrm);

            }

            // Frame headers must exist first because the total size counts them. MakeMainHeadr
            // also sets TagSize, which GetTagData uses for its buffer.
            byte[] mainhead = MakeMainHeadr(writeFolder);
            FileWrite(mainhead, writeFolder);

        }


        /// <summary>
        /// Only the first two bytes are checked against the JPEG start marker FF D8. A shorter
        /// array throws NotJPEG.
        /// </summary>
        private void IsJpeg(MP3Frame Aframe)
        {
            byte[] dataObj = (byte[])Aframe.dataObj;
            if (dataObj.Length < 2)
                throw new NotJPEG();
            int i = 0;
            if (dataObj[i++] != 0xff)
                throw new NotJPEG();
            if (dataObj[i++] != 0xd8)
                throw new NotJPEG();
        }

        #region 保存時

        private void FileWrite(byte[] mainhead, List<MP3Frame> frmFldrWithHead)
        {

            //タグ部分
            int ttlFrame = this.TagSize;
            byte[] buf = GetTagData(mainhead, frmFldrWithHead, ttlFrame);
            AppendTagSnd(buf);
        }
        //サウンド部を付足すルーティン
        private void AppendTagSnd(byte[] tagAry)
        {

            // The temporary file gets a random name in the system's temporary folder and is deleted
            // once copied.
            string tmpFil = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            FileStream fs = new FileStream(tmpFil, FileMode.Create, FileAccess.Write);
            fs.Write(tagAry, 0, tagAry.Length);
            fs.Close();

            FileStream fst = new FileStream(tagetMP3, FileMode.Open, FileAccess.Read);

            // Skips the old tag using the stored size, not the rewritten one: the audio starts 10
            // header bytes past it, or at 0 when the file had no tag.
            fst.Seek(this.TagVer == TagVer.nothing ? 0 : this.OrgTagSize + 10, SeekOrigin.Begin);

            FileStream fsa = new FileStream(tmpFil, FileMode.Append, FileAccess.Write);

            int i;
            // Copies the audio one byte at a time after the new tag.
            while ((i = fst.ReadByte()) != -1)
            {
                fsa.WriteByte((byte)i);

            }
            fsa.Close();
            fst.Close();

            // The original file is only replaced here, so a failure in any earlier step leaves it
            // as it was.
            File.Copy(tmpFil, tagetMP3, true);
            File.Delete(tmpFil);
        }
        /// <summary>各フレーム用のヘッダを作成し、呼び出し元に返す</summary>
        private byte[] MakeFrameHead(MP3Frame buf)
        {
            // Bytes 0 to 3 get the frame ID as ASCII from the enum name, bytes 4 to 7 the data
            // size as base-256 digits, and bytes 8 and 9 stay zero as flags. Example: 300 data
            // bytes give 00 00 01 2C.
            byte[] frmHeader = new byte[10];

            Encoding ascii = Encoding.ASCII;

            byte[] frmID = ascii.GetBytes(buf.frameID.ToString());

            for (int i = 0; i < frmID.Length; i++)
            {
                frmHeader[i] = frmID[i];
            }
            byte[] dt ;
            dt = (byte[])buf.dataObj;

            //フレームの大きさを取得
            byte[] hexData;

            hexData = Util.Dec2Hex(dt.Length);

            for (int i = 0; i < hexData.Length; i++)
            {
                frmHeader[i + 4] = hexData[i];
            }


            return frmHeader;
        }
        private byte[] GetTagData(byte[] mainhead, List<MP3Frame> frmFldrWithHead, int ttlFrame)
        {
            //Tag全ての領域
            byte[] buf = new byte[this.TagSize];

            //tagバッファにmainHeadderを付ける
            int cnt = 0;
            for (int i = 0; i < mainhead.Length; i++)
            {
                buf[cnt++] = mainhead[i];
            }

            foreach (MP3Frame Btr in frmFldrWithHead)
            {
                byte[] dataFrame = (byte[])Btr.dataObj;

                //frameのヘッダ
                for (int i = 0; i < Btr.Headder.Length; i++)
                {
                    buf[cnt++] = Btr.Headder[i];
                }

                //frameのデータ
                for (int i = 0; i < dataFrame.Length; i++)
                {
                    buf[cnt++] = dataFrame[i];
                }
            }

            return buf;
        }
        #endregion


    }
}
