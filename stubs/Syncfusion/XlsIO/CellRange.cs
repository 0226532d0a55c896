// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Collections.Generic;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// A block of cells; what is set is set on every cell of it, creating the cells as needed.
    /// </summary>
    public class CellRange
    {
        private readonly ISheet _sheet;
        private readonly CellRangeAddress _address;

        public CellRange(ISheet sheet, CellRangeAddress address)
        {
            _sheet = sheet;
            _address = address;
        }

        /// <summary>
        /// The cells' string value; their style is kept.
        /// </summary>
        public string Text
        {
            set
            {
                foreach (ICell cell in Cells())
                {
                    cell.SetCellValue(value);
                }
            }
        }

        public IStyle CellStyle
        {
            set
            {
                foreach (ICell cell in Cells())
                {
                    cell.CellStyle = ((Style)value).CellStyle;
                }
            }
        }

        private IEnumerable<ICell> Cells()
        {
            for (int row = _address.FirstRow; row <= _address.LastRow; row++)
            {
                IRow excelRow = _sheet.GetRow(row) ?? _sheet.CreateRow(row);
                for (int column = _address.FirstColumn; column <= _address.LastColumn; column++)
                {
                    yield return excelRow.GetCell(column) ?? excelRow.CreateCell(column);
                }
            }
        }
    }
}
