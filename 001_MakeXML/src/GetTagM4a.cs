/*
 * Reads song tags from an .m4a file by loading the file into the ActiveX control and asking the
 * loaded movie for its annotations. The results use the same TagName keys as the MP3 reader, so
 * both feed the same XML writer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MakeXML
{
    public class GetTagM4a
    {
        private const int AnnotationArtist = 1634890867;//'arts'
        private const int AnnotationAlbum = 1634493037;//'albm'
        private const int AnnotationFullName = 1851878757;//'name'
        private const int AnnotationGenre = 1734700658;//'genr'
        private const int AnnotationComments = 1668115828;//'cmmt'
        private const int AnnotationComposer = 1668246896;//'comp'

        private AxQTOControlLib.AxQTControl QTControl;

        public GetTagM4a(AxQTOControlLib.AxQTControl axQTControl)
        {
            this.QTControl = axQTControl;
        }

        /// <summary>
        /// Returns Path, File and the creation Date first; if the control has no movie for the
        /// file, that is all it returns. Otherwise it adds six annotation values, with null
        /// becoming empty, and five empty fields, then appends them in TagName order through the
        /// SortedDictionary. Lyric is never added here, unlike in the MP3 reader.
        /// </summary>
        internal Dictionary<MLTool.TagName, string> GetTag(string m4aPath)
        {
            SortedDictionary<MLTool.TagName, string> sortDic = new SortedDictionary<MLTool.TagName, string>();
            // Setting URL loads the file into the control, so Movie then refers to this song. The
            // control is shared across calls, and each call replaces the loaded file.
            this.QTControl.URL = m4aPath;
            QTOLibrary.QTMovie qTMovie = this.QTControl.Movie;
            Dictionary<MLTool.TagName, string> rtnTag = new Dictionary<MLTool.TagName, string>();
            rtnTag.Add(MLTool.TagName.Path, m4aPath);
            rtnTag.Add(MLTool.TagName.File, Path.GetFileName(m4aPath));
            DateTime fileCreateDate = File.GetCreationTime(m4aPath);
            rtnTag.Add(MLTool.TagName.Date, fileCreateDate.ToString());
            if (qTMovie == null) return rtnTag;
            string tagValue = "";
            tagValue = qTMovie.get_Annotation(AnnotationArtist);
            if (tagValue != null) sortDic.Add(MLTool.TagName.Artist, tagValue);
            else sortDic.Add(MLTool.TagName.Artist, "");
            tagValue = qTMovie.get_Annotation(AnnotationAlbum);
            if (tagValue != null) sortDic.Add(MLTool.TagName.Album, tagValue);
            else sortDic.Add(MLTool.TagName.Album, "");
            tagValue = qTMovie.get_Annotation(AnnotationFullName);
            if (tagValue != null) sortDic.Add(MLTool.TagName.Title, tagValue);
            else sortDic.Add(MLTool.TagName.Title, "");
            tagValue = qTMovie.get_Annotation(AnnotationGenre);
            if (tagValue != null) sortDic.Add(MLTool.TagName.Genre, tagValue);
            else sortDic.Add(MLTool.TagName.Genre, "");
            tagValue = qTMovie.get_Annotation(AnnotationComments);
            if (tagValue != null) sortDic.Add(MLTool.TagName.Comment, tagValue);
            else sortDic.Add(MLTool.TagName.Comment, "");
            tagValue = qTMovie.get_Annotation(AnnotationComposer);
            if (tagValue != null) sortDic.Add(MLTool.TagName.Composer, tagValue);
            else sortDic.Add(MLTool.TagName.Composer, "");

            sortDic.Add(MLTool.TagName.Year, "");
            sortDic.Add(MLTool.TagName.Track, "");
            sortDic.Add(MLTool.TagName.Disc, "");
            sortDic.Add(MLTool.TagName.JacUrl, "");
            sortDic.Add(MLTool.TagName.Albumartist, "");

            foreach (MLTool.TagName key in sortDic.Keys)
            {
                rtnTag.Add(key, sortDic[key]);
            }
            return rtnTag;
        }
    }
}
