/*
 * Builds test MP3 files in memory and writes them out. Frame wraps a payload from Text, Lang or
 * Pic in a frame header, and Write joins the frames into one tag, adds the tag header and appends
 * the fixed Audio bytes. TempDir gives each test its own folder under the system temp path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tests
{
    /// <summary>Builds small MP3 files byte by byte: an ID3v2 tag, then a few bytes of fake audio.</summary>
    static class Mp3Maker
    {
        public static readonly byte[] Audio = { 0xFF, 0xFB, 0x90, 0x44, 0x00, 0x11, 0x22, 0x33 };
        public static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0x01, 0x02, 0xFF, 0xD9 };

        public static byte[] Frame(string id, byte[] data)
        {
            List<byte> f = Encoding.ASCII.GetBytes(id).ToList();
            int n = data.Length;
            // Three-character ids get a three-byte big-endian size; longer ids get four size bytes
            // plus two zero flag bytes. For 300 data bytes with "TIT2" the header ends
            // 0,0,1,44,0,0.
            if (id.Length == 3) f.AddRange(new[] { (byte)(n >> 16), (byte)(n >> 8), (byte)n });
            else f.AddRange(new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n, 0, 0 });
            f.AddRange(data);
            return f.ToArray();
        }

        public static byte[] Text(string s, bool utf = false)
        {
            // Encoding byte 0, the text in the system default code page, then one zero terminator;
            // the utf form uses encoding byte 1, the UTF-16 little-endian byte order mark and a
            // two-byte terminator.
            if (!utf) return new byte[] { 0 }.Concat(Encoding.Default.GetBytes(s)).Concat(new byte[] { 0 }).ToArray();
            return new byte[] { 1, 0xFF, 0xFE }.Concat(Encoding.Unicode.GetBytes(s)).Concat(new byte[] { 0, 0 }).ToArray();
        }

        /// <summary>COMM/USLT: encoding, language, an empty description, the text.</summary>
        public static byte[] Lang(string s)
        {
            // The text has no terminator, so it runs to the end of the frame.
            return new byte[] { 0, (byte)'j', (byte)'p', (byte)'n', 0 }.Concat(Encoding.Default.GetBytes(s)).ToArray();
        }

        public static byte[] Pic(byte[] jpeg)
        {
            // The MIME type and its terminator are followed by picture type 3 and an empty,
            // zero-terminated description, then the image bytes.
            return new byte[] { 0 }.Concat(Encoding.ASCII.GetBytes("image/jpeg")).Concat(new byte[] { 0, 3, 0 }).Concat(jpeg).ToArray();
        }

        /// <summary>Writes the file; version 0 writes no tag at all.</summary>
        public static string Write(string path, int version, params byte[][] frames)
        {
            List<byte> file = new List<byte>();
            if (version != 0)
            {
                // Twenty zero bytes follow the frames as padding and count toward the tag size.
                byte[] body = frames.SelectMany(f => f).Concat(new byte[20]).ToArray();
                int n = body.Length;
                // The size counts the body only and is written seven bits per byte, so a 200-byte
                // body gives 0,0,1,72.
                file.AddRange(new byte[] { 0x49, 0x44, 0x33, (byte)version, 0, 0,
                    (byte)((n >> 21) & 0x7F), (byte)((n >> 14) & 0x7F), (byte)((n >> 7) & 0x7F), (byte)(n & 0x7F) });
                file.AddRange(body);
            }
            // Audio is always appended, so version 0 yields a file holding just these bytes.
            file.AddRange(Audio);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mltool-test-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
