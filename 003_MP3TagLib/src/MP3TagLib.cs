/*
 * Declares public enumerations of tag versions and frame identifiers, plus an internal read, write
 * and test operation enumeration.
 */
using System;

namespace MP3TagLib {
	// Public Enumerations
	public enum TagVer { ver22, ver23, verElse, nothing };

	public enum FrameID {
		APIC,	TPE1,	TIT2,	TALB,
		TRCK,	TCOM,	TCON,	TENC,
		TPOS,	TSSE,	TYER,	COMM,
		UFID,	USLT,	XNOP,
		WOAF,	TDRC,	TFLT,	TPUB,
		TOWN,	TPE2,	TXXX,	WXXX,
	};

	internal enum Func { Read, Write, Test };
}
