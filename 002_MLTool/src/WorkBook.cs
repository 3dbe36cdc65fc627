/*
 * Writes tables of strings into an Excel workbook through COM interop. A WorkBook starts an Excel
 * instance with alerts off. Callers then Open a file, with CreateBook first making an empty
 * workbook when the file is missing, SetSheet to pick or add a named sheet, SetData to fill and
 * border the table, and Close to save and quit. The COM objects held in fields are shared across
 * these calls, and Close releases them child before parent.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using System.IO;
using System.Windows.Forms;


namespace MLTool
{
    public class WorkBook
    {
        private string excelName;
        private string sheetName;
        private Application xlsApplication = null;
        private Workbooks xlsBooks = null;
        private Workbook xlsBook = null;
        private Sheets xlsSheetS = null;
        private Worksheet xlsSheet = null;

        /// <summary>
        /// Left null by Open for a just-created file, which tells SetSheet to rename the first
        /// sheet instead of adding one.
        /// </summary>
        public Sheets XlsSheets
        {
            get { return xlsSheetS; }
            set { xlsSheetS = value; }
        }

        public WorkBook()
        {
            xlsApplication = new Application();
            // With alerts off, Excel prompts take their default answer instead of waiting for a
            // user.
            xlsApplication.DisplayAlerts = false;
            xlsBooks = xlsApplication.Workbooks;
        }
        internal void  Open(string fName)
        {
            bool created = false;

            excelName = fName;
            // A missing file is first saved as an empty XML spreadsheet by CreateBook's own Excel
            // instance, then opened here.
            if (!File.Exists(excelName))
            {
                CreateBook createBook = new CreateBook(excelName);
                createBook.Create();
                created = true;
            }
            xlsBook = xlsApplication.Workbooks.Open(excelName);
            if(!created) xlsSheetS = xlsBook.Sheets;
        }
        internal bool SetSheet(string shName)
        {
            bool ret = false;

            // First call after a book was created: the default first sheet is renamed unless the
            // name is Sheet1, and true is returned without a duplicate check.
            if (xlsSheetS == null)
            {
                sheetName = shName;
                xlsSheetS = xlsBook.Sheets;
                xlsSheet = (Worksheet)xlsBook.Sheets[1];
                if(sheetName != "Sheet1")xlsSheet.Name = sheetName;
                ret = true;
                return ret;
            }

            int count = xlsSheetS.Count;
            // An empty name becomes "Sheet" plus the current sheet count, e.g. Sheet3 in a book
            // with three sheets; if that name already exists the call returns false.
            if (shName == "")
            {
                shName = "Sheet" + count.ToString();
            }
            sheetName = shName;

            if (ThereIsSheetName(shName, xlsBook.Sheets))
            {
                ret = false;
            }
            else
            {
                // With neither Before nor After given, Excel inserts the sheet ahead of the active
                // one and makes it active, which is why ActiveSheet is read next.
                xlsBook.Worksheets.Add(Type.Missing, Type.Missing, 1, Type.Missing) ;
                xlsSheet = (Worksheet)xlsBook.ActiveSheet;
                xlsSheet.Name = shName;
                ret = true;
            }
            return ret;
        }
        private bool ThereIsSheetName(string shName, Sheets sheets)
        {
            foreach (Worksheet wsheet in sheets)
            {
                if (sheetName == wsheet.Name)
                {
                    return true;
                }
            }
            return false;
        }
        internal void Close()
        {
            // Sheet objects are released first, then the book is closed with saving to excelName,
            // and Excel quits before the application object is released.
            ReleaseComObject(xlsSheet);
            ReleaseComObject(xlsSheetS);
            xlsBook.Close (true, excelName, false);
            ReleaseComObject(xlsBook);
            ReleaseComObject(xlsBooks);
            xlsApplication.Quit();
            ReleaseComObject(xlsApplication);

        }
        private void ReleaseComObject(object target)
        {
            try
            {
                if (target != null && System.Runtime.InteropServices.Marshal.IsComObject(target))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(target);
                }
            }
            finally
            {
                target = null;
            }
        }

        /// <summary>
        /// Needs xlsSheet set by SetSheet. The first row of savDataStr is written as a header at
        /// row 3 and later rows below it with a running number in column A, one progress step per
        /// row. For two rows of three strings: header in B3:D3, data in B4:D4 with 1 in A4, and the
        /// bordered range is A3:D4.
        /// </summary>
        internal void SetData(List<string[]> savDataStr,System.Windows.Forms.ProgressBar prgBar)
        {
            int SttColumn = 2 ;
            int SttRow = 3 ;

            int i = 0;
            int j = 0;
            int lastColumn = 0;

            xlsSheet.Cells[1, 3] = sheetName;
            //　書き込み用の配列を用意。
            Range[] rangeW = new Range[2] ;
            rangeW[0] = xlsSheet.Cells[j + SttRow, 1] as Range;

            foreach (string[] loopRow in savDataStr)
            {
                foreach (string celStr in loopRow)
                {
                    if (j != 0) {
                        xlsSheet.Cells[j + SttRow, 1] = j.ToString();
                    }
                    xlsSheet.Cells[j + SttRow, i + SttColumn] = celStr;
                    i++;
                }
                j++;
                lastColumn = i;
                i = 0;
                prgBar.PerformStep();
            }

            // After the loop j is the row count, so j + 2 is the last written row (j - 1 + 3);
            // lastColumn + 1 is the last column of the final row.
            rangeW[1] = xlsSheet.Cells[j + 2  , lastColumn + 1] as Range;

            // Inside grid lines and all four outer edges are drawn continuous, and both diagonals
            // are cleared.
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlInsideHorizontal].LineStyle = XlLineStyle.xlContinuous;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlInsideVertical].LineStyle = XlLineStyle.xlContinuous;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlDiagonalDown].LineStyle = XlLineStyle.xlLineStyleNone;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlDiagonalUp].LineStyle = XlLineStyle.xlLineStyleNone;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
            xlsSheet.get_Range(rangeW[0], rangeW[1]).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;

            // C1 is switched to text format and written again so a sheet name that looks like a
            // number stays as typed; D1 gets the current local time.
            Range no03Range = (Range)xlsSheet.Cells[1, 3];
            no03Range.NumberFormatLocal = "@";
            xlsSheet.Cells[1, 3] = sheetName;
            DateTime t = DateTime.Now;
            xlsSheet.Cells[1, 4] = t.ToString();

        }
    }



    /// <summary>
    /// Creates and saves a new workbook file with its own Excel instance, closing and quitting it
    /// before returning; Open uses it for a missing file.
    /// </summary>
    internal class CreateBook  :WorkBook
    {
        private string path ;
        public CreateBook(string pas)
        {
            path = pas;
        }
        /// <summary>
        /// Returns true once the book is saved at path, false if a step throws; the finally block
        /// closes the book and quits Excel in either case.
        /// </summary>
        internal bool Create()
        {
            Application MyApp = null;
            Workbooks MyBooks1 = null;
            Workbook MyBook1 = null;
            Sheets MySheets1 = null;
            Worksheet MySheet1 = null;

            try
            {
                MyApp = new Application();
                MyApp.DisplayAlerts = false;
                MyBooks1 = MyApp.Workbooks;
                MyBook1 = MyBooks1.Add(XlWBATemplate.xlWBATWorksheet);
                // The file format comes from xlXMLSpreadsheet, not from the extension in path.
                MyBook1.SaveAs(path, XlFileFormat.xlXMLSpreadsheet, null, null, null, null, XlSaveAsAccessMode.xlNoChange, null, null, null, null, null); 
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                ReleaseComObject(MySheet1);
                ReleaseComObject(MySheets1);
                MyBook1.Close(true, this.path, false);
                ReleaseComObject(MyBook1);
                ReleaseComObject(MyBooks1);
                MyApp.Quit();//Excelプロセスの終了
                ReleaseComObject(MyApp);//オブジェクトの解放
            }

        }
        private void ReleaseComObject(object target)
        {
            try
            {
                if (target != null && System.Runtime.InteropServices.Marshal.IsComObject(target))
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(target);
                }
            }
            finally
            {
                target = null;
            }
        }
    }
}
