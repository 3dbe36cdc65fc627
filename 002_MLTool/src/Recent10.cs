/*
 * Keeps one static, most-recent-first list of up to ten file names, shared across the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MLTool
{
    public static class Recent10
    {
        private static List<string> recentFile = new List<string>();

        public static List<string> RecentFile
        {
            get { return recentFile; }
            set { recentFile = value; }
        }

        /// <summary>
        /// Blank names are ignored. A name already listed moves to the top; otherwise, with ten
        /// entries, the last is dropped before the new name goes in, so the list stays at ten.
        /// </summary>
        public static void AddTop(string fName)
        {
            if (fName.Trim() == "") return;

            if (recentFile.Contains(fName))
            {
                recentFile.Remove(fName);
            }
            if(!(recentFile.Count <10))
            {
                recentFile.RemoveAt(recentFile.Count  - 1);
            }
            recentFile.Insert(0,fName);
        }
        /// <summary>
        /// Returns the newest entry, or an empty string when the list is empty.
        /// </summary>
        internal static string GetTop()
        {
            if (recentFile.Count == 0) return "";
            else return recentFile[0];
        }
    }
}
