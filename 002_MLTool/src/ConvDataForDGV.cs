/*
 * Shows, hides and reads DataGridView rows using DGVini column settings, each linking a header
 * text and a column index to a TagName. Filter finds the title, artist and genre columns and hides
 * rows that do not match the search text, and Reset shows them all again. GetPathFromRow maps one
 * row's cells by header into an IDtag to get that row's path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PdfBook;

namespace MLTool
{
    public class ConvDataForDGV
    {
        private List <DGVini> dgvDispCond;
        /// <summary>
        /// Hidden, so every instance has a list of column settings to search.
        /// </summary>
        private ConvDataForDGV() { }
        public ConvDataForDGV(List <DGVini> dgvCond)
        {
            dgvDispCond = dgvCond;
        }
        /// <summary>
        /// Makes every row visible, undoing an earlier Filter, and returns the grid's row count.
        /// </summary>
        internal  int Reset(DataGridView DGV)
        {
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                if (!DGV.Rows[i].Visible) DGV.Rows[i].Visible = true;
            }
            return DGV.RowCount;
        }
        /// <summary>
        /// srchCnd must hold Title, Artist and Genre keys, or the indexer throws. In AND mode a row
        /// stays visible only when all three cells contain their search text, compared
        /// case-sensitively, and the number of such rows is returned. An empty search text matches
        /// every cell, so title "Love" with empty artist and genre keeps just the rows whose title
        /// contains "Love".
        /// </summary>
        internal  int Filter(Dictionary <TagName ,string > srchCnd,bool and1, DataGridView DGV)
        {
            string strTtl = srchCnd[TagName.Title];
            string strArt = srchCnd[TagName.Artist];
            string strGnr = srchCnd[TagName.Genre];

            int nTtl = SerchIdxInDspcond( TagName.Title );
            int nArt = SerchIdxInDspcond( TagName.Artist);
            int nGnr = SerchIdxInDspcond( TagName.Genre);

            string srcTtl = "";
            string srcArt = "";
            string srcGnr = "";
            int matchCount = 0;
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                srcTtl = (string)DGV.Rows[i].Cells[nTtl].Value;
                srcArt = (string)DGV.Rows[i].Cells[nArt].Value;
                srcGnr = (string)DGV.Rows[i].Cells[nGnr].Value;
 
                if (and1 )
               {
                    if (srcTtl.Contains(strTtl) && srcArt.Contains(strArt) && srcGnr.Contains(strGnr))
                    {
                        DGV.Rows[i].Visible = true;
                        matchCount++;
                    }
                    else DGV.Rows[i].Visible = false;
                }
            }
            return matchCount;
        }
        private int SerchIdxInDspcond(TagName tagetName)
        {
            // Uses the dgvIndex of the first setting with this tag as the cell index, so the
            // settings must match the grid's columns.
            DGVini dGVini = dgvDispCond.Find(s => s.tagName == tagetName);
            return dGVini.dgvIndex;
        }
        private IDtag SetDspTag(string colHeadTxt, string celTxt, IDtag celTag)
        {
            DGVini dGVini = dgvDispCond.Find(s => s.dgvHead == colHeadTxt);
            celTag = SetFrameVal(dGVini.tagName, celTxt, celTag);
            return celTag;
        }
        /// <summary>
        /// Each cell's text goes into a fresh IDtag through the tag its column header maps to, and
        /// only the path field is returned. The row therefore needs a column whose header maps to
        /// TagName.Path, or the result is null.
        /// </summary>
        internal string GetPathFromRow(DataGridViewCellCollection celCol)
        {
            IDtag celTag = new IDtag();
            foreach (DataGridViewCell cel in celCol)
                celTag = SetDspTag(cel.OwningColumn.HeaderText, (string)cel.Value, celTag);
            string rtnPath = celTag.path;
            return rtnPath;
        }
        /// <summary>
        /// Writes celVal into the one field matching tagName and returns the same object; Date goes
        /// to createTime and JacUrl to pic, and a tag not listed leaves the object unchanged.
        /// </summary>
        private IDtag SetFrameVal(TagName tagName, string celVal, IDtag celTag)
        {
            switch  ( tagName)
            {
                case TagName.Album :
                    celTag.album = celVal;
                    break;
                case TagName.Artist :
                    celTag.artist = celVal;
                    break;
                case TagName.Comment :
                    celTag.comment = celVal;
                    break;
                case TagName.Composer :
                    celTag.composer = celVal;
                    break;
                case TagName.Date:
                    celTag.createTime = celVal;
                    break;
                case TagName.File :
                    celTag.fileName = celVal;
                    break;
                case TagName.Genre:
                    celTag.genre = celVal;
                    break;
                case TagName.Lyric :
                    celTag.lyric = celVal;
                    break;
                case TagName.Path :
                    celTag.path = celVal;
                    break;
                case TagName.JacUrl :
                    celTag.pic = celVal;
                    break;
                case TagName.Title :
                    celTag.title = celVal;
                    break;
                case TagName.Track :
                    celTag.track = celVal;
                    break;
                case TagName.Year :
                    celTag.year = celVal;
                    break;
            }
            return celTag;
        }

    }



}
