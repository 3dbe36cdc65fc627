/*
 * Reads one MP3 file's tag frames through MP3TagLib into an IDtag of strings plus the raw bytes of
 * its picture frame, and can write such JPEG bytes to a one-page PDF with iTextSharp. SetData
 * fills path, file name and creation time, reads the frames, then runs SetPicData before
 * SetStrData. Callers must check StrTag and PicByte for null after each SetData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MLTool;
using MP3TagLib;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfBook
{
    public class GetMP3Data
    {
        /// <summary>
        /// Frames from the last MP3Tag.Read; a null result is handled as a file with no tag.
        /// </summary>
        private List<MP3Frame> tagData;
        private byte[] picByte;
        private IDtag strTag = new IDtag();

        public IDtag StrTag
        {
            get { return strTag; }
            set { strTag = value; }
        }

        public byte[] PicByte
        {
            get { return picByte; }
            set { picByte = value; }
        }

        public void SetData(string file)
        {
            if (!File.Exists(file))
            {
                strTag = null;
                picByte = null;
                return;
            }
            // Each file gets a new IDtag, as a missing or tagless file before it sets it to null.
            strTag = new IDtag();
            strTag.path = file;
            strTag.fileName = Path.GetFileName (file);
            DateTime c = File.GetCreationTime(file);
            // The creation time is kept as text in the current culture's date format.
            strTag.createTime = c.ToString();
            MP3Tag mTag = new MP3Tag();
            tagData = mTag.Read(file);
            // The order matters: SetPicData nulls strTag when there are no frames, and SetStrData
            // then returns on those same null frames before it could write through the null tag.
            SetPicData();
            SetStrData();
        }

        private void SetStrData()
        {
            if (tagData == null) return;
            foreach (MP3Frame mf in tagData)
            {
                FrameID tagetFrm = mf.frameID;
                if (tagetFrm == FrameID.APIC) continue;

                // Each non-picture frame's data is cast to string, so a frame holding any other
                // type throws here.
                string buf = (string)mf.dataObj;
                SetIDtag(tagetFrm, buf);
            }
        }

        private void SetPicData()
        {
            if (tagData == null)
            {
                strTag = null;
                picByte = null;
             return;
            }
            // Only the first APIC frame is used; without one PicByte becomes null while the text
            // frames are still read.
            MP3Frame mpFrame = tagData.Find(s => s.frameID == FrameID.APIC);
            if (mpFrame == null) picByte = null;
            else picByte = (byte[])mpFrame.dataObj;
        }
        /// <summary>
        /// Writes the given JPEG bytes, centred, onto one A4 PDF page at pdfPath.
        /// </summary>
        internal void WritePdf(byte [] jpeg, string pdfPath)
        {
            // The image is made first, so bytes that are not a JPEG open no file.
            Image outImg = Image.GetInstance( new Jpeg(jpeg));
            Document pdfDoc = new Document(PageSize.A4);
            // FileMode.Create overwrites any existing file at pdfPath.
            PdfWriter.GetInstance(pdfDoc, new FileStream(pdfPath, FileMode.Create));
            pdfDoc.Open();
            outImg.Alignment = Image.ALIGN_CENTER;
            pdfDoc.Add(outImg);
            pdfDoc.Close();

        }

        /// <summary>
        /// Copies a frame's text into the matching field through StrTag. TDRC, TPE2, TXXX, UFID,
        /// WXXX and any unlisted frame are ignored, so only TYER sets year.
        /// </summary>
        private void SetIDtag(FrameID tagetFrm, string buf)
        {
            switch (tagetFrm)
            {
                case FrameID.APIC :
                    break;
                case FrameID.COMM:
                    StrTag.comment = buf;
                    break;
                case FrameID.TALB:
                    StrTag.album = buf;
                    break;
                case FrameID.TCOM:
                    StrTag.composer = buf;
                    break;
                case FrameID.TCON:
                    StrTag.genre = buf;
                    break;
                case FrameID.TDRC:
                    break;
                case FrameID.TIT2:
                    StrTag.title = buf;
                    break;
                case FrameID.TPE1:
                    StrTag.artist = buf;
                    break;
                case FrameID.TPE2:
                    break;
                case FrameID.TRCK:
                    StrTag.track = buf;
                    break;
                case FrameID.TXXX:
                    break;
                case FrameID.TYER:
                    StrTag.year = buf;
                    break;
                case FrameID.UFID:
                    break;
                case FrameID.USLT:
                    StrTag.lyric = buf;
                    break;
                case FrameID.WXXX:
                    break;
                default:
                    break;
            }
        }
    }
}
