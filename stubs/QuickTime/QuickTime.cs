// Stand-in for QuickTime's ActiveX control (AxQTOControlLib.AxQTControl) and its movie object
// (QTOLibrary.QTMovie), which can't be had here. Only the members GetTagM4a calls: setting URL
// opens the file, and get_Annotation answers its four-character codes from the file's own tags,
// read by TagLibSharp.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxQTOControlLib
{
    public class AxQTControl : Control, ISupportInitialize
    {
        private string url;
        private QTOLibrary.QTMovie movie;

        public AxHost.State OcxState { get; set; }

        /// <summary>Opens the file; Movie is null when it could not be opened.</summary>
        public string URL
        {
            get { return this.url; }
            set
            {
                this.url = value;
                try
                {
                    this.movie = new QTOLibrary.QTMovieClass(TagLib.File.Create(value));
                }
                catch (Exception)
                {
                    this.movie = null;
                }
            }
        }

        public QTOLibrary.QTMovie Movie { get { return this.movie; } }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace QTOLibrary
{
    public interface QTMovie
    {
        string get_Annotation(int annotation);
    }

    public class QTMovieClass : QTMovie
    {
        private readonly TagLib.Tag tag;

        internal QTMovieClass(TagLib.File file)
        {
            this.tag = file.Tag;
            file.Dispose();
        }

        /// <summary>The value under a four-character code packed big-endian, or null when the file has none.</summary>
        public string get_Annotation(int annotation)
        {
            if (this.tag == null) return null;
            string value = null;
            switch (annotation)
            {
                case 0x61727473: value = this.tag.FirstPerformer; break; // 'arts'
                case 0x616C626D: value = this.tag.Album; break;          // 'albm'
                case 0x6E616D65: value = this.tag.Title; break;          // 'name'
                case 0x67656E72: value = this.tag.FirstGenre; break;     // 'genr'
                case 0x636D6D74: value = this.tag.Comment; break;        // 'cmmt'
                case 0x636F6D70: value = this.tag.FirstComposer; break;  // 'comp'
            }
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
