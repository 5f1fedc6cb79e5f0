// Replaces the HttpClientToCurl package (not served): settings of the curl command rendering.
namespace HttpClientToCurl;

public class CurlConfig
{
    /// <summary>Headers whose values are written as a placeholder instead of their value.</summary>
    public IEnumerable<string> RedactedHeaders { get; set; } = [];
}
