// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
namespace Syncfusion.XlsIO
{
    public class ExcelApplication
    {
        /// <summary>
        /// The format workbooks are saved in; xlsx is the only one written.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();
    }
}
