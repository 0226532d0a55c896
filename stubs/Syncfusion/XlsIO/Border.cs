// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.SS.UserModel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// One edge of a style's borders.
    /// </summary>
    public class Border
    {
        private readonly ICellStyle _cellStyle;
        private readonly ExcelBordersIndex _index;

        public Border(ICellStyle cellStyle, ExcelBordersIndex index)
        {
            _cellStyle = cellStyle;
            _index = index;
        }

        public ExcelLineStyle LineStyle
        {
            set
            {
                BorderStyle border = value == ExcelLineStyle.Thin ? BorderStyle.Thin : BorderStyle.None;
                switch (_index)
                {
                    case ExcelBordersIndex.EdgeLeft: _cellStyle.BorderLeft = border; break;
                    case ExcelBordersIndex.EdgeRight: _cellStyle.BorderRight = border; break;
                    case ExcelBordersIndex.EdgeTop: _cellStyle.BorderTop = border; break;
                    case ExcelBordersIndex.EdgeBottom: _cellStyle.BorderBottom = border; break;
                }
            }
        }
    }
}
