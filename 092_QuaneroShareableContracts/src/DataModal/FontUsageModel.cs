/*
 * Pairs a font's MD5 string with its file path; both start empty.
 */
namespace Quanero.Shareable.Contracts.DataModal;

public sealed class FontUsageModel
{
    public string FontMd5 { get; set; } = string.Empty;

    public string FontPath { get; set; } = string.Empty;
}
