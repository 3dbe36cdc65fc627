// Stand-in for Excel (Microsoft.Office.Interop.Excel), which can't be had here. Only the members
// WorkBook.cs calls: books are kept in memory, cell values per sheet, and saved as an Excel 2003
// XML spreadsheet, which Workbooks.Open reads back. Formatting calls are taken and not written.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlBordersIndex { xlDiagonalDown = 5, xlDiagonalUp, xlEdgeLeft, xlEdgeTop, xlEdgeBottom, xlEdgeRight, xlInsideVertical, xlInsideHorizontal }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }
    public enum XlFileFormat { xlXMLSpreadsheet = 46 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        /// <summary>
        /// Does nothing here; in Excel, Quit closes the application.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        private const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";

        public Workbook Add(object template)
        {
            Workbook book = new Workbook();
            book.Sheets.Add(null, null, 1, null);
            ((Worksheet)book.ActiveSheet).Name = "Sheet1";
            return book;
        }

        public Workbook Open(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", Ss);
            Workbook book = new Workbook();
            foreach (XmlElement ws in doc.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                Worksheet sheet = new Worksheet { Name = ws.GetAttribute("Name", Ss) };
                int row = 0;
                foreach (XmlElement r in ws.SelectNodes("ss:Table/ss:Row", ns))
                {
                    row = r.HasAttribute("Index", Ss) ? int.Parse(r.GetAttribute("Index", Ss)) : row + 1;
                    int col = 0;
                    foreach (XmlElement c in r.SelectNodes("ss:Cell", ns))
                    {
                        col = c.HasAttribute("Index", Ss) ? int.Parse(c.GetAttribute("Index", Ss)) : col + 1;
                        sheet.Cells[row, col] = c.InnerText;
                    }
                }
                book.Sheets.List.Add(sheet);
            }
            book.ActiveSheet = book.Sheets.List.FirstOrDefault();
            return book;
        }

        internal static void Save(Workbook book, string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", Ss);
                w.WriteAttributeString("xmlns", "ss", null, Ss);
                foreach (Worksheet sheet in book.Sheets.List)
                {
                    w.WriteStartElement("Worksheet", Ss);
                    w.WriteAttributeString("Name", Ss, sheet.Name);
                    w.WriteStartElement("Table", Ss);
                    foreach (var row in sheet.Values.GroupBy(v => v.Key.Key).OrderBy(g => g.Key))
                    {
                        w.WriteStartElement("Row", Ss);
                        w.WriteAttributeString("Index", Ss, row.Key.ToString());
                        foreach (var cell in row.OrderBy(v => v.Key.Value))
                        {
                            w.WriteStartElement("Cell", Ss);
                            w.WriteAttributeString("Index", Ss, cell.Key.Value.ToString());
                            w.WriteStartElement("Data", Ss);
                            w.WriteAttributeString("Type", Ss, "String");
                            w.WriteString(cell.Value);
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    public class Workbook
    {
        public Workbook() { this.Sheets = new Sheets(this); }

        public Sheets Sheets { get; private set; }
        public Sheets Worksheets { get { return this.Sheets; } }
        public object ActiveSheet { get; internal set; }

        public void SaveAs(object fileName, object fileFormat, object password, object writeResPassword, object readOnlyRecommended,
            object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage,
            object textVisualLayout, object local)
        {
            // fileFormat and the other arguments are ignored and an XML spreadsheet is always
            // written, unlike Excel, which saves in the format it is given.
            Workbooks.Save(this, (string)fileName);
        }

        public void Close(object saveChanges, object fileName, object routeWorkbook)
        {
            if (saveChanges is bool && (bool)saveChanges) Workbooks.Save(this, (string)fileName);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook book;
        internal readonly List<Worksheet> List = new List<Worksheet>();

        internal Sheets(Workbook book) { this.book = book; }

        public int Count { get { return this.List.Count; } }

        /// <summary>1-based, as in Excel.</summary>
        public object this[object index] { get { return this.List[(int)index - 1]; } }

        public IEnumerator GetEnumerator() { return this.List.GetEnumerator(); }

        /// <summary>Adds a sheet before the first one and makes it the active sheet.</summary>
        public object Add(object before, object after, object count, object type)
        {
            // before, after, count and type are ignored: exactly one sheet is always inserted
            // first, whereas Excel adds count sheets and, with no position given, puts them before
            // the active sheet.
            Worksheet sheet = new Worksheet { Name = "Sheet" + (this.List.Count + 1) };
            this.List.Insert(0, sheet);
            this.book.ActiveSheet = sheet;
            return sheet;
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<KeyValuePair<int, int>, string> Values = new Dictionary<KeyValuePair<int, int>, string>();

        public Worksheet() { this.Cells = new Range(this, 1, 1); }

        public string Name { get; set; }
        public Range Cells { get; private set; }

        /// <summary>
        /// cell2 is ignored and only cell1 comes back, unlike Excel, which returns the block from
        /// cell1 to cell2.
        /// </summary>
        public Range get_Range(object cell1, object cell2) { return (Range)cell1; }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row;
        private readonly int column;

        internal Range(Worksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        /// <summary>A cell, counted from this range's top left; setting it keeps the value as text.</summary>
        public object this[object row, object column]
        {
            get { return new Range(this.sheet, this.row + (int)row - 1, this.column + (int)column - 1); }
            set { this.sheet.Values[new KeyValuePair<int, int>(this.row + (int)row - 1, this.column + (int)column - 1)] = value == null ? "" : value.ToString(); }
        }

        public Borders Borders { get; } = new Borders();
        public object NumberFormatLocal { get; set; }
    }

    public class Borders
    {
        public Border this[XlBordersIndex index] { get { return new Border(); } }
    }

    public class Border
    {
        public object LineStyle { get; set; }
    }
}
