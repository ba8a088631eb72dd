// Stand-in for Microsoft.Office.Interop.Excel (Excel, a Windows host program that no registry serves):
// only the members Arsiv.cs calls, handing the writing of a real .xlsx on to ClosedXML.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The value 51 matters only in real Excel: this stub's SaveAs always writes .xlsx, unlike
    /// Excel, where the file format argument picks the format.
    /// </summary>
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public Workbooks Workbooks = new Workbooks();
        public object ActiveSheet { get { return Workbooks.Son.Sayfa; } }
        public void Quit() { } // no Excel process to end here
    }

    public class Workbooks
    {
        internal Workbook Son;
        public Workbook Add(object sablon) { return Son = new Workbook(); }
    }

    public class Workbook
    {
        XLWorkbook kitap = new XLWorkbook();
        internal Worksheet Sayfa = new Worksheet();
        public Workbook() { Sayfa.Cells.Sayfa = kitap.AddWorksheet("Sayfa1"); }
        /// <summary>
        /// Only the path is used: the format and access arguments are ignored here, unlike Excel.
        /// </summary>
        public void SaveAs(object dosya, params object[] digerleri) { kitap.SaveAs((string)dosya); }
        public void Close(params object[] digerleri) { kitap.Dispose(); }
    }

    public class Worksheet
    {
        public Range Cells = new Range();
    }

    public class Range
    {
        internal IXLWorksheet Sayfa;
        public object this[int satir, string sutun] { set { Sayfa.Cell(satir, sutun).Value = value; } }
    }
}
