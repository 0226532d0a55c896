// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.XSSF.UserModel;

namespace Syncfusion.XlsIO
{
    public class Styles
    {
        private readonly XSSFWorkbook _workbook;

        public Styles(XSSFWorkbook workbook)
        {
            _workbook = workbook;
        }

        /// <summary>
        /// Adds a cell style with a font of its own. NPOI's xlsx cell styles carry no name, so the
        /// name is not kept.
        /// </summary>
        public IStyle Add(string name)
        {
            return new Style(_workbook);
        }
    }
}
