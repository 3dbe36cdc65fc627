/*
 * Copies a file into a folder under a collision-free name, and makes file names usable on Windows.
 * FileCopy creates the destination folder if needed and cleans the base name with ValidFileName.
 * It then tries the plain name and numbered "(コピー n)" variants until one is free, and returns true
 * once File.Copy succeeds.
 */
using System;
using System.IO;

namespace MLTool
{
    static public class FileUtil
    {
                // ファイル日時を変更しないコピー処理
        // アルゴリズム　　保存フォルダー内の同名ファイルをチェック（Max10個目まで探索）
        //                  存在しない場合は、その名前でコピー
        //                  存在する場合は、<filename>（コピー <n>）.<拡張子>　でチェック
        public static bool FileCopy(string sorcFile, string destDir)
        {
            if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
            string file = Path.GetFileNameWithoutExtension(sorcFile); // 拡張子なし
            string ext = Path.GetExtension(sorcFile); // 拡張子
            file = ValidFileName(file);
            // The backslash keeps the folder and the file name apart when the paths are joined by
            // plain concatenation below.
            if (!destDir.EndsWith("\\")) destDir += "\\";
            string destFile = destDir + file + ext;
            int fileNumber = 1; // コピー数を追加する

            // fileNumber is used and then incremented, so the tries run "a(コピー 1).txt" through
            // "a(コピー 10).txt". After the tenth the loop stops even if that name exists, and
            // File.Copy, which does not overwrite, then throws.
            while (File.Exists(destFile))
            {
                string copyName = file + "(コピー " + fileNumber++.ToString() + ")";
                destFile = destDir + copyName + ext;
                if (fileNumber > 10)
                {
                    break;
                }
            }
            try
            {
                File.Copy(sorcFile, destFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
                return true;
            }

        /// <summary>
        /// Replaces every character from Path.GetInvalidFileNameChars with '_', for example "a:b"
        /// becomes "a_b". FileCopy applies it only to the name without the extension.
        /// </summary>
        public static string ValidFileName(string sIn)
        {
            string sOut = sIn;
            // Windowsのファイル名として禁則されている文字に_をかける
            char[] invalidChars = Path.GetInvalidFileNameChars();
            foreach (char c in invalidChars)
            {
                sOut = sOut.Replace(c, '_');
            }
            return sOut;
        }
    }
}
