// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// A style carried onto an NPOI cell style and its font.
    /// </summary>
    public class Style : IStyle
    {
        public Style(XSSFWorkbook workbook)
        {
            CellStyle = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            CellStyle.SetFont(font);
            Font = new StyleFont(font);
            Borders = Enum.GetValues<ExcelBordersIndex>().ToDictionary(index => index, index => new Border(CellStyle, index));
        }

        public ICellStyle CellStyle { get; }

        public IReadOnlyDictionary<ExcelBordersIndex, Border> Borders { get; }

        public StyleFont Font { get; }

        public bool WrapText
        {
            set => CellStyle.WrapText = value;
        }

        public ExcelVAlign VerticalAlignment
        {
            set => CellStyle.VerticalAlignment = value == ExcelVAlign.VAlignCenter
                ? NPOI.SS.UserModel.VerticalAlignment.Center
                : NPOI.SS.UserModel.VerticalAlignment.Bottom;
        }
    }
}
