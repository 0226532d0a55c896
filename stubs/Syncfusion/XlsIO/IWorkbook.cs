// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using System.Collections.Generic;
using System.IO;

namespace Syncfusion.XlsIO
{
    public interface IWorkbook
    {
        IReadOnlyList<IWorksheet> Worksheets { get; }

        Styles Styles { get; }

        /// <summary>
        /// Writes the workbook as xlsx and leaves the stream open.
        /// </summary>
        void SaveAs(Stream stream);

        void Close();
    }
}
