// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using System;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// The spreadsheet engine; its Excel application opens the workbooks.
    /// </summary>
    public class ExcelEngine : IDisposable
    {
        public ExcelApplication Excel { get; } = new ExcelApplication();

        /// <summary>
        /// Holds nothing of its own: each workbook is released by its Close.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
