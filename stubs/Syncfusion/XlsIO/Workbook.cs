// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// An xlsx workbook held by NPOI.
    /// </summary>
    public class Workbook : IWorkbook
    {
        private const string LicenceSheetName = "Licence";
        private readonly XSSFWorkbook _workbook;

        public Workbook(XSSFWorkbook workbook)
        {
            _workbook = workbook;
            Worksheets = Enumerable.Range(0, workbook.NumberOfSheets).Select(i => new Worksheet(workbook.GetSheetAt(i))).ToList();
            Styles = new Styles(workbook);
        }

        public IReadOnlyList<IWorksheet> Worksheets { get; }

        public Styles Styles { get; }

        /// <summary>
        /// No licence key is ever accepted, so what is saved is marked unlicensed: a last sheet says
        /// so, and the data sheets are untouched.
        /// </summary>
        public void SaveAs(Stream stream)
        {
            if (_workbook.GetSheet(LicenceSheetName) == null)
            {
                _workbook.CreateSheet(LicenceSheetName).CreateRow(0).CreateCell(0)
                    .SetCellValue("This workbook was made without a valid Syncfusion licence.");
            }
            _workbook.Write(stream, true);
        }

        public void Close()
        {
            _workbook.Close();
        }
    }
}
