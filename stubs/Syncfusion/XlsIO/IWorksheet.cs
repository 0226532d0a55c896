// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
namespace Syncfusion.XlsIO
{
    public interface IWorksheet
    {
        /// <summary>
        /// Cell ranges by address, such as "A2" or "A2:F4".
        /// </summary>
        Ranges Range { get; }
    }
}
