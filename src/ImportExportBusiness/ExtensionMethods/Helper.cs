/*
 * Shared helpers for spreadsheet export: flattening HTML answers to plain text and building the
 * bordered row style.
 */
using HtmlAgilityPack;
using Syncfusion.XlsIO;
using System.Text;

namespace GALREVAN.Dictionary.ImportExportBusiness.ExtensionMethods
{
    public static class Helper
    {
        /// <summary>
        /// Walks every node in document order and keeps the trimmed, de-entitized text of each leaf
        /// node, one per line; "&lt;p&gt;Hi &lt;b&gt;there&lt;/b&gt;&lt;/p&gt;" gives "Hi" and
        /// "there" on separate lines with a trailing newline, and empty leaves such as &lt;br&gt;
        /// add nothing.
        /// </summary>
        public static string ConvertHtmlToPlainText(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            var stringBuilder = new StringBuilder();

            foreach (var node in doc.DocumentNode.DescendantsAndSelf())
            {
                if (!node.HasChildNodes)
                {
                    var text = HtmlEntity.DeEntitize(node.InnerText).Trim();
                    if (!string.IsNullOrEmpty(text))
                    {
                        stringBuilder.AppendLine(text);
                    }
                }
            }

            return stringBuilder.ToString();
        }
        /// <summary>
        /// Adds a style named "TableRow" to the workbook with thin borders on all four edges, Times
        /// New Roman 12, wrapped text and vertical centring; the export calls it once per opened
        /// working copy.
        /// </summary>
        public static IStyle CreateStyleTableRow(IWorkbook workbook)
        {
            IStyle style = workbook.Styles.Add("TableRow");
            style.Borders[ExcelBordersIndex.EdgeLeft].LineStyle = ExcelLineStyle.Thin;
            style.Borders[ExcelBordersIndex.EdgeRight].LineStyle = ExcelLineStyle.Thin;
            style.Borders[ExcelBordersIndex.EdgeTop].LineStyle = ExcelLineStyle.Thin;
            style.Borders[ExcelBordersIndex.EdgeBottom].LineStyle = ExcelLineStyle.Thin;
            style.Font.FontName = "Times New Roman";
            style.Font.Size = 12;
            style.WrapText = true;
            style.VerticalAlignment = ExcelVAlign.VAlignCenter;

            return style;
        }

    }
}
