/*
 * Holds application settings with their defaults, keeping numbers and flags as strings such as
 * "800" and "true"; all lists start empty.
 */
using System;
using System.Collections.Generic;

namespace MLTool
{
    public class IniFileData
    {
        public string saveFolder = "";
        public string withPic = "true" ;
        public string formWidth = "800";
        public string formHight = "400";
        public string infoMaserPath = @"C:\Program Files";
        public List<string> tagetFldName = new List<string>();
        public List<bool > tagetFldBool = new List<bool>();
        public List <string> recntFile  = new List<string>();
        public List<DGVini> condDGV = new List<DGVini>();

        // デフォールトフォルダを取得。
        public IniFileData()
        {
            // Replaces the empty default with the current user's My Music folder path.
            saveFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic); 
        }
    }
}
