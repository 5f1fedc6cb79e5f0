/*
 * Header names kept as string constants so callers share one spelling. All are lower-case except
 * Authorization.
 */
namespace Quanero.HttpClient.Contracts.Constants;

public static class HttpHeaderConstants
{
    public const string DtAppVersion = "x-dt-app-version";
    public const string Cookie = "cookie";
    public const string UnauthorizedRedirect = "x-unauthorized-redirect";
    public const string RequestSource = "x-request-source";

    public const string CorrelationId = "x-correlation-id";

    public const string UserAgent = "user-agent";
    public const string MachineId = "x-machine-id";

    public const string UniqueId = "x-unique-id";
    public const string OsPlatform = "x-os-platform";
    public const string OsVersion = "x-os-version";

    public const string AcceptLanguage = "accept-language";

    public const string Authorization = "Authorization";

    /// <summary>
    /// A scheme name, not a header; it goes before the token in an Authorization value.
    /// </summary>
    public const string AuthSchemeBearer = "Bearer";
}
