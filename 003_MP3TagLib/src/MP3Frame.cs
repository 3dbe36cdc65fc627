/*
 * Holds one frame as it passes between reader, coders and writer. dataObj holds raw bytes after
 * reading and after encoding, but a decoded value in between. dataChr picks the encoding on write,
 * and Headder is filled by MP3Write.
 */
namespace MP3TagLib
{
    #region エラーを防ぐテンポラリ
    public enum ChrCode
    {
        Default,
        UTF
    }


    #endregion
    public class MP3Frame
    {
        public object dataObj;
        public ChrCode dataChr = ChrCode.Default;  //UTFのビットエンディアンのタグ対策
        public FrameID frameID;

        #region propaty

        private byte[] headder;
        public byte[] Headder { set { headder = value; } get { return (headder); } }
        #endregion
        public MP3Frame(object obj, ChrCode code, FrameID frameID)
        {
            dataObj = obj;
            dataChr = code;
            this.frameID = frameID;
        }
        public MP3Frame()
        {
        }


    }
}
