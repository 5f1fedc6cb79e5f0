/*
 * Builds a font file name from a sanitized font name, an id and an extension.
 */
namespace Quanero.Sync.Helper;

public static class FontFileHelper
{
    public static string GetFontFileName(string fontId, string fontName, string ext)
    {
        var fileExt = GetFileExtension(ext);

        // A null or empty extension yields an empty name.
        if (string.IsNullOrEmpty(fileExt))
        {
            return string.Empty;
        }
            
            // For example, "Open Sans!", "42" and "ttf" give "OpenSans-42.ttf".
            return GetFileName(fontName) + fontId + fileExt;
    }
    
    
    private static string GetAlphaNumericString(string input)
    {
        var pattern = "[^0-9a-zA-Z-]+";
        if (string.IsNullOrEmpty(input)) return "";
        return System.Text.RegularExpressions.Regex.Replace(input, pattern, "");
    }

    private static string GetFileExtension(string extension)
    {
        if (string.IsNullOrEmpty(extension) || extension.StartsWith("."))
        {
            return extension;
        }

        return "." + extension;
    }

    private static string GetFileName(string fontName)
    {
        var alpha = GetAlphaNumericString(fontName);
        // The hyphen is added only when letters, digits or hyphens survive, so an all-symbol name
        // gives just the id and extension.
        var tail = string.IsNullOrEmpty(alpha)? "" : "-";
        return alpha + tail;
    }
}
