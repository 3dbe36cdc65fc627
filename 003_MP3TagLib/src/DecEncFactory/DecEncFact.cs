/*
 * Chooses the coder for one frame. The frame ID picks a family: picture, single-line text,
 * multi-line text, or UFID read as plain text. The Func value picks a decoder for Read or an
 * encoder for Write. A null return means no coder applies, and MP3Read.Read and MP3Write.Write
 * then leave that frame out.
 */
using System;

using MP3TagLib;

namespace MP3TagLib.DecEncFactory
{
    public class DecEncFact
    {
        /// <summary>
        /// XNOP, which Tag2Frames gives to unknown IDs, falls through to the final null, and so
        /// does any ID not listed here.
        /// </summary>
        internal static DecEncFrameAbs SetMethod(MP3Frame Aframe, Func fnc)
        {
            switch (Aframe.frameID)
            {
                //この場合日本語等のマルチバイトが入るので
                //TryParseによる変換はNG

                case (FrameID.APIC):
                    return SetPicMethod(Aframe, fnc);


                case (FrameID.TPE1):
                case (FrameID.TIT2):
                case (FrameID.TALB):
                case (FrameID.TRCK):
                case (FrameID.TCOM):

                case (FrameID.TCON):
                case (FrameID.TENC):
                case (FrameID.TPOS):
                case (FrameID.TSSE):
                case (FrameID.TYER):
                    return SetSnglMethod(Aframe, fnc);


                case (FrameID.COMM):
                case (FrameID.USLT):
                    return SetMultiMethod(Aframe, fnc);

                // UFID has a decoder only, so on write SetUrlMethod returns null and the frame is
                // dropped from the rewritten tag.
                case (FrameID.UFID):
                    return SetUrlMethod(Aframe, fnc);

                case (FrameID.XNOP):
                    break;
            }

            return null;
        }

        private static DecEncFrameAbs SetUrlMethod(MP3Frame Aframe, Func fnc)
        {
            switch (fnc)
            {
                case (Func.Read):
                    return new DecURL(Aframe);
                //others
                case (Func.Write):

                    break;
                case (Func.Test):

                    break;

            }
            return null;
        }

        /// <summary>
        /// Test mode yields null in this helper and in the other three; only Read and Write produce
        /// coders.
        /// </summary>
        private static DecEncFrameAbs SetMultiMethod(MP3Frame Aframe, Func fnc)
        {
            switch (fnc)
            {
                case (Func.Read):
                    return new DecMultLine(Aframe);

                case (Func.Write):
                    return new EncMultLine(Aframe);

                case (Func.Test):

                    break;

            }
            return null;
        }

        private static DecEncFrameAbs SetSnglMethod(MP3Frame Aframe, Func fnc)
        {
            switch (fnc)
            {
                case (Func.Read):
                    return new DecSnglLine(Aframe);
                //others
                case (Func.Write):
                    return new EncSnglLine(Aframe);

                case (Func.Test):

                    break;

            }
            return null;
        }

        /// <summary>
        /// The returned coder keeps a reference to Aframe, so a later Decode or Encode replaces
        /// that same frame's data.
        /// </summary>
        private static DecEncFrameAbs SetPicMethod(MP3Frame Aframe, Func fnc)
        {
            switch (fnc)
            {
                case (Func.Read):
                    return new DecPic(Aframe);
                //others
                case (Func.Write):
                    return new EncPic(Aframe);

                case (Func.Test):

                    break;

            }
            return null;
        }
    }
}
