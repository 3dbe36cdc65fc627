/*
 * Reads ID3 frames from an .mp3 file with MP3TagLib and maps them to TagName keys for the XML
 * export. GetTag checks the file, reads the frame list and passes it to SetFrame, which builds the
 * result. GetFrameNormal picks one value per tag, and GetFrameName maps a frame ID to a tag or to
 * null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MP3TagLib;

namespace MakeXML
{
    public class GetTagMP3
    {
        public GetTagMP3()
        {
        }

        /// <summary>
        /// The extension check lowercases the path, but the existence check and Read use the
        /// original, so case-sensitive paths are kept.
        /// </summary>
        public Dictionary<MLTool.TagName, string> GetTag(string fName)
        {
            // Missing files and other extensions return an empty dictionary, which the export
            // treats as having no tags.
            Dictionary<MLTool.TagName, string> tagInfo = new Dictionary<MLTool.TagName, string>();
            string fileNam=fName.ToLower();
            if(!File.Exists(fName)) return tagInfo;
            if(!fileNam.EndsWith(".mp3"))return tagInfo;

            MP3Tag mp3Tag = new MP3Tag();
            // A null list means the file has no tag; SetFrame then still returns the file fields
            // and empty values.
            List<MP3Frame> mp3Tags = mp3Tag.Read(fName);

            if (mp3Tags == null) return SetFrame(fName, mp3Tags);//タグ情報がない時
            return SetFrame(fName, mp3Tags);
        }

        /// <summary>
        /// The result starts with Path, File and the creation Date, followed by every other TagName
        /// member in enum order, empty when no frame supplied it. The set of keys is therefore the
        /// same for every file, whether it has tags or not.
        /// </summary>
        private Dictionary<MLTool.TagName, string> SetFrame(string fName,  List<MP3Frame> tagData)
        {
            Dictionary<MLTool.TagName, string> rtnData = new Dictionary<MLTool.TagName, string>();
            rtnData.Add(MLTool.TagName.Path, fName);
            rtnData.Add(MLTool.TagName.File, Path.GetFileName(fName));
            DateTime fileCreateDate = File.GetCreationTime(fName);
            rtnData.Add(MLTool.TagName.Date, fileCreateDate.ToString());

            SortedDictionary<MLTool.TagName, string> sortDic = new SortedDictionary<MLTool.TagName, string>();
            if (tagData != null)
            {
                GetFrameNormal(tagData, sortDic);
            }
            // Enum.GetNames followed by Parse walks every member. The three file fields are
            // skipped because they are added to rtnData directly, and adding them again would
            // throw.
            string[] tagNames = Enum.GetNames(typeof(MLTool.TagName));
            for (int i = 0; i < tagNames.Length; i++)
            {
                MLTool.TagName tagEnm = (MLTool.TagName)Enum.Parse(typeof(MLTool.TagName), tagNames[i]);
                switch (tagEnm)
                {
                    case MLTool.TagName.Path:
                        continue;
                    case MLTool.TagName.File:
                        continue;
                    case MLTool.TagName.Date:
                        continue;
                }
                if (!sortDic.ContainsKey(tagEnm)) sortDic.Add(tagEnm, "");
            }


            //項目順に設定
            foreach (KeyValuePair<MLTool.TagName, string> pData in sortDic)
            {
                rtnData.Add(pData.Key, pData.Value);
            }
            return rtnData;
        }

        /// <summary>
        /// For each frame with a known tag, stores only the first non-empty value; later frames for
        /// the same tag are ignored. For example, if TYER comes before TDRC, the year is TYER's
        /// value.
        /// </summary>
        private void GetFrameNormal(List<MP3Frame> tagData,SortedDictionary<MLTool.TagName, string> sortDic)
        {
            foreach (MP3Frame frame in tagData)
            {
                MLTool.TagName? frmName = this.GetFrameName(frame);
                if (frmName == null) continue;
                string fValue = "";
                switch (frmName)
                {
                    // Comment, picture and lyric frames store a marker string instead of their
                    // content, so the value only records that the frame exists.
                    case MLTool.TagName.Comment:
                        fValue = "*C*";
                        break;
                    case MLTool.TagName.JacUrl:
                        fValue = "*P*";
                        break;
                    case MLTool.TagName.Lyric:
                        fValue = "*L*";
                        break;
                    default:
                        // Other mapped frames are cast to string, and the cast throws if the frame
                        // carries another type; the export then skips the file.
                        fValue = (string)frame.dataObj;
                        break;
                }
                if (fValue == "") continue;
                if (!sortDic.ContainsKey(frmName.Value)) sortDic.Add(frmName.Value, fValue);
            }
        }


        /// <summary>
        /// Both APIC and WOAF map to JacUrl, and both TYER and TDRC map to Year, so the first-wins
        /// rule in GetFrameNormal decides between them.
        /// </summary>
        private MLTool.TagName? GetFrameName(MP3Frame frame)
        {
            // Unmatched frames, including TENC, TFLT, TPUB and TSSE, give null and are skipped.
            MLTool.TagName? rtnName = null;
            switch (frame.frameID)
            {
                case FrameID.COMM:
                    rtnName = MLTool.TagName.Comment;
                    break;
                case FrameID.APIC:
                    rtnName = MLTool.TagName.JacUrl;
                    break;
                case FrameID.TYER:
                    rtnName = MLTool.TagName.Year;
                    break;
                case FrameID.TCOM:
                    rtnName = MLTool.TagName.Composer;
                    break;
                case FrameID.WOAF://URL:公式音源ファイルのウェブページ。
                    rtnName = MLTool.TagName.JacUrl;
                    break;
                case FrameID.TPE1:
                    rtnName = MLTool.TagName.Artist;
                    break;
                case FrameID.TCON:
                    rtnName = MLTool.TagName.Genre;
                    break;
                case FrameID.TDRC://年
                    rtnName = MLTool.TagName.Year;
                    break;
                case FrameID.TENC://TENC ENCODER オーディオファイルのエンコードに用いた器具の名称。
                    break;
                case FrameID.TIT2:
                    rtnName = MLTool.TagName.Title;
                    break;
                case FrameID.TFLT:
                    //オーディオファイルの形式。TFLTよりも、TMEDの値がより資料に基づいている。
                    break;
                case FrameID.TPOS:
                    rtnName = MLTool.TagName.Disc;//ディスクの位置情報 形式 [部分/全体 ]
                    break;
                case FrameID.TPUB:
                    //発行者の名称が文字列で格納されています。古い日本のCDの場合、レコード会社の権利表示が格納されているようです。
                    break;
                case FrameID.TRCK:
                    rtnName = MLTool.TagName.Track;//トラック
                    break;
                // TPE2, the album artist, is stored as Albumartist; TOWN, the file's owner, is not.
                case FrameID.TPE2:
                    rtnName = MLTool.TagName.Albumartist;
                    break;
                case FrameID.TSSE:
                    //エンコード時に使用したハードウェア及び／またはソフトウェアを特定する情報。 
                    break;
                case FrameID.USLT:
                    rtnName = MLTool.TagName.Lyric;//歌詞
                    break;
                case FrameID.TALB:
                    rtnName = MLTool.TagName.Album;
                    break;
            }
            return rtnName;
        }
    }
}
