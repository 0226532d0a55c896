// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.XSSF.UserModel;
using System.IO;

namespace Syncfusion.XlsIO
{
    public class Workbooks
    {
        /// <summary>
        /// Reads an xlsx workbook from the stream.
        /// </summary>
        public IWorkbook Open(Stream stream)
        {
            return new Workbook(new XSSFWorkbook(stream));
        }
    }
}
