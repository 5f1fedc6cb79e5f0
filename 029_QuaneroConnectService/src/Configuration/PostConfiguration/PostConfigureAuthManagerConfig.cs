/*
 * Fills the {BaseUrl} placeholder in AccessTokenValidationUrl with the scheme, host and port of
 * LoginUrl, dropping its path and query.
 */
using Microsoft.Extensions.Options;
using Quanero.AuthManager.Contracts.Config;

namespace Quanero.ConnectService.Configuration.PostConfiguration;

public class PostConfigureAuthManagerConfig : IPostConfigureOptions<AuthManagerConfig>
{
    private const string BaseUrlPlaceholder = "{BaseUrl}";

    public void PostConfigure(string name, AuthManagerConfig options)
    {
        var baseUrl = TryGetBaseUrl(options.LoginUrl);

        // A missing, blank or non-absolute LoginUrl leaves the placeholder untouched.
        if (string.IsNullOrEmpty(baseUrl))
        {
            return;
        }

        // The match is ordinal and case-sensitive, so a lower-case {baseurl} would not be
        // replaced.
        options.AccessTokenValidationUrl = options.AccessTokenValidationUrl.Replace(
            BaseUrlPlaceholder,
            baseUrl,
            StringComparison.Ordinal);
    }

    private static string? TryGetBaseUrl(string? loginUrl) {
        if (string.IsNullOrWhiteSpace(loginUrl) || !Uri.TryCreate(loginUrl, UriKind.Absolute, out Uri? parsedUri)) {
            return null;
        }

        return parsedUri.GetLeftPart(UriPartial.Authority);
    }
}
