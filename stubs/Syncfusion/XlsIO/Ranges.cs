// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Syncfusion.XlsIO
{
    public class Ranges
    {
        private readonly ISheet _sheet;

        public Ranges(ISheet sheet)
        {
            _sheet = sheet;
        }

        public CellRange this[string address] => new CellRange(_sheet, CellRangeAddress.ValueOf(address));
    }
}
