/*
 * Radix choice for Util.Hex2Dec, and two empty exceptions for rejected input.
 */
using System;

namespace MP3TagLib
{
    internal enum BaseNo
    {
        Tag128 = 0,
        Frame256 = 1
    }

    public class NotMP3File : ApplicationException
    {
    }
    public class NotJPEG : ApplicationException
    {
    }

}
