/*
 * String names for HTTP client kinds, usable as compile-time constants.
 */
namespace Quanero.Shareable.Contracts.Constants;

public static class HttpClientType
{
    public const string AdobeAnalyticsClient = "ADOBE_ANALYTIC_CLIENT";
    public const string Download = "DOWNLOAD";
    /// <summary>
    /// These two values use hyphenated mixed case, unlike the upper-case ones above, so match them
    /// exactly.
    /// </summary>
    public const string DownloadBulk = "Download-Bulk";
    public const string DownloadInteractive = "Download-Interactive";
}
