/*
 * Names the web-root folder that holds the export template and its per-call working copies.
 */
namespace GALREVAN.Dictionary.ImportExportBusiness.Constant
{
    public static class ExcelConstant
    {
        public const string Export = "ExportTemplate";
    }
}
