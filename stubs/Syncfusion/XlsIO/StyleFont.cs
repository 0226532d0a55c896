// Stand-in for Syncfusion XlsIO, which the package registry does not serve; it works through NPOI.
using NPOI.SS.UserModel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// A style's font, carried onto the NPOI font.
    /// </summary>
    public class StyleFont
    {
        private readonly IFont _font;

        public StyleFont(IFont font)
        {
            _font = font;
        }

        public string FontName
        {
            set => _font.FontName = value;
        }

        public double Size
        {
            set => _font.FontHeightInPoints = value;
        }
    }
}
