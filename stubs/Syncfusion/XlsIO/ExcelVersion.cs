// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Xlsx
    }
}
