// Replaces the HttpClientToCurl package (not served): renders an HTTP request as a curl command line.
using System.Text;

namespace HttpClientToCurl.Extensions;

public static class HttpRequestMessageExtensions
{
    private const string RedactedValue = "[REDACTED]";

    public static string GenerateCurlInString(this HttpRequestMessage request, Uri? requestUri, Action<CurlConfig>? config = null)
    {
        var curlConfig = new CurlConfig();
        config?.Invoke(curlConfig);
        var redacted = new HashSet<string>(curlConfig.RedactedHeaders, StringComparer.OrdinalIgnoreCase);

        var builder = new StringBuilder("curl");
        builder.Append(" -X ").Append(request.Method.Method);
        builder.Append(' ').Append(Quote((requestUri ?? request.RequestUri)?.ToString() ?? string.Empty));

        IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers = request.Headers;
        if (request.Content != null)
        {
            headers = headers.Concat(request.Content.Headers);
        }

        foreach (KeyValuePair<string, IEnumerable<string>> header in headers)
        {
            string value = redacted.Contains(header.Key) ? RedactedValue : string.Join(", ", header.Value);
            builder.Append(" -H ").Append(Quote($"{header.Key}: {value}"));
        }

        if (request.Content != null)
        {
            string body = request.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (body.Length > 0)
            {
                builder.Append(" -d ").Append(Quote(body));
            }
        }

        return builder.ToString();
    }

    private static string Quote(string value) => "'" + value.Replace("'", "'\\''") + "'";
}
