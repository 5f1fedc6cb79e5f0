/*
 * Identifies a font by file path and a non-negative index.
 */
namespace Quanero.FontManager.Contracts.Models;

public class FontActivationIdentifier
{
    public FontActivationIdentifier(string fontPath, int fontIndex = 0)
    {
        FontPath = fontPath;
        // Negative indexes are clamped to 0, so -2 becomes 0 while 3 stays 3.
        FontIndex = Math.Max(fontIndex, 0);
    }

    public string FontPath { get; init; }
    public int FontIndex { get; init; }
}
