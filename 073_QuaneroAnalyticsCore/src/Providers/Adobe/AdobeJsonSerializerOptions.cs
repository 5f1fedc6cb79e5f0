using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe;
/// <summary>
/// Defines shared JSON serializer settings for Adobe Analytics payloads.
/// </summary>
public static class AdobeJsonSerializerOptions
{
    /// <summary>
    /// Shared serializer options with Adobe-specific formatting rules.
    /// Nulls are ignored to avoid sending unnecessary object graphs.
    /// Default escaping is relaxed to preserve braces and URL punctuation in payload text.
    /// </summary>
    public static readonly JsonSerializerOptions Default = new()
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        WriteIndented = false,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };
}
