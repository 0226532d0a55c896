// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using System.Collections.Generic;

namespace Syncfusion.XlsIO
{
    public interface IStyle
    {
        IReadOnlyDictionary<ExcelBordersIndex, Border> Borders { get; }

        StyleFont Font { get; }

        bool WrapText { set; }

        ExcelVAlign VerticalAlignment { set; }
    }
}
