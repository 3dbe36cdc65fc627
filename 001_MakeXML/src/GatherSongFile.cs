/*
 * Collects the paths of .mp3, .m4a and .wma files from a set of folders, where each folder path is
 * mapped to a flag that says whether subfolders are searched. GatherInFolder walks the dictionary
 * and skips folders that do not exist. It asks GetAfolder for every file name and keeps only those
 * with a matching extension. Results come back in the order the folders and files are listed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MLTool;

/// <summary>
/// 指定フォルダ(recusif or Toplevelのみ)内の、音楽ファイルの一覧の取得
/// </summary>
namespace MakeXML
{
    public class GatherSongFile
    {
        public GatherSongFile()
        {
        }

        /// <summary>
        /// フォルダ内の音楽ファイル一覧の取得
        /// </summary>
        /// <param name="folder">KeyはPath、ValueはRecusifかの真偽値</param>
        /// <returns></returns>
        public List<string> GatherInFolder(Dictionary<string, bool> folder)
        {
            List<string> lstRes = new List<string>();

            // An empty dictionary returns the empty list at once.
            if (folder.Count == 0)  return lstRes;

            foreach (string path1 in folder.Keys) {
                bool bRecus = folder[path1];
                if (!Directory.Exists(path1)) continue;
                // A folder whose path ends in "iTunes Music" is searched through all subfolders
                // even when its flag is false.
                if (path1.EndsWith("iTunes Music"))
                    bRecus = true;

                string[] pathAll = GetAfolder(path1, bRecus);
                for (int i = 0; i < pathAll.Length; i++) {
                    // Lower-casing is used only for the comparison, so "Song.MP3" matches while
                    // the added path keeps its own casing.
                    string tmpPath = pathAll[i].ToLower();
                    if (tmpPath.EndsWith(".mp3") || tmpPath.EndsWith(".m4a") || tmpPath.EndsWith(".wma")) 
                        lstRes.Add(pathAll[i]);
                    }
                }
            return lstRes;
        }

        /// <summary>
        /// Returns every file name, with its full path, either under the whole tree or in the top
        /// folder alone.
        /// </summary>
        private string[] GetAfolder(string path, bool recus)
        {
            string[] res;
            if (recus)
                res = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            else
                res =Directory.GetFiles(path, "*", SearchOption.TopDirectoryOnly);
            return res;
        }
        
    }
}
