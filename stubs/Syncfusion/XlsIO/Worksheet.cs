// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.SS.UserModel;

namespace Syncfusion.XlsIO
{
    public class Worksheet : IWorksheet
    {
        public Worksheet(ISheet sheet)
        {
            Range = new Ranges(sheet);
        }

        public Ranges Range { get; }
    }
}
