/*
 * Defines font format kinds and the kinds, WOFF and WOF2, that are treated as unsupported.
 */
namespace Quanero.FontIO.Core.Enums
{
    public static class FontFormat
    {
        public static readonly FontFormatType[] UnsupportedFormats = { FontFormatType.WOFF, FontFormatType.WOF2 };

        public enum FontFormatType
        {
            OTTO = 1,
            WOFF = 2,
            WOF2 = 3,
            Unknown = 4,
        }
    }
}
