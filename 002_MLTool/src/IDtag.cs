/*
 * Holds one track's tag values as strings, filled by GetMP3Data from an MP3 file or by
 * ConvDataForDGV from a grid row.
 */
using PdfBook;
using MLTool.Properties;

namespace MLTool
{
    public class IDtag
    {
        public string path ;
        public string fileName ;
        public string createTime;
        public string album ;
        public string artist ;
        public string comment ;
        public string composer ;
        public string genre ;
        public string lyric ;
        public string pic ;
        public string title ;
        public string track ;
        public string year ;
    }
}
