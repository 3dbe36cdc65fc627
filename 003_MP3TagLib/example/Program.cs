/*
 * Prints every frame of the MP3 file given first; with a second argument, it replaces any TIT2
 * frames with one UTF frame holding that text, rewrites the tag, and prints the frames again.
 */
using System;
using System.Collections.Generic;
using MP3TagLib;

namespace MP3TagLibExample
{
    /// <summary>
    /// MP3TagLib の例: タグの一覧を表示し、第 2 引数があればそれを新しい TIT2 として書き込む。
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("使い方: Example.exe <file.mp3> [新しいタイトル]");
                return;
            }
            List<MP3Frame> frames = PrintFrames(args[0]);
            if (args.Length < 2) return;

            // Read gives null when there is no tag, so the new title becomes the only frame.
            if (frames == null) frames = new List<MP3Frame>();
            // Removing every TIT2 first leaves exactly one title frame.
            frames.RemoveAll(f => f.frameID == FrameID.TIT2);
            frames.Add(new MP3Frame(args[1], ChrCode.UTF, FrameID.TIT2));
            new MP3Tag().Write(args[0], frames, ChrCode.UTF);
            Console.WriteLine("--- 書き込み後 ---");
            PrintFrames(args[0]);
        }

        private static List<MP3Frame> PrintFrames(string file)
        {
            MP3Tag tag = new MP3Tag();
            List<MP3Frame> frames = tag.Read(file);
            Console.WriteLine("タグ: " + tag.TagVer);
            if (frames == null) return null;
            foreach (MP3Frame f in frames)
            {
                // Picture frames carry a byte[] and are shown only by their length.
                byte[] pic = f.dataObj as byte[];
                Console.WriteLine(f.frameID + ": " + (pic != null ? "画像 " + pic.Length + " バイト" : f.dataObj));
            }
            return frames;
        }
    }
}
