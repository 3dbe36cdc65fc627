/*
 * Base for frame coders; each subclass supports one direction and throws NotSupportedException for
 * the other.
 */
using MP3TagLib;

namespace MP3TagLib.DecEncFactory
{
    abstract class DecEncFrameAbs
    {
        internal byte[] baseDataAry;
        internal abstract MP3Frame Decode();
        internal abstract MP3Frame Encode();
    }
}
