using System.Net.Http.Headers;
using Quanero.HttpClient.Contracts.Constants;

namespace Quanero.HttpClient.Core.Helper;

/// <summary>
/// Helper class for HTTP header operations.
/// </summary>
public static class HttpHeaderHelper
{
    /// <summary>
    /// Adds a correlation ID header to the request headers if it doesn't already exist.
    /// </summary>
    /// <param name="headers">The request headers to check.</param>
    /// <returns>The correlation ID value.</returns>
    public static string AddCorrelationIdHeaderIfNotExists(HttpRequestHeaders headers)
    {
        // A header already on the request is kept, and with several values the first is returned.
        if (headers.Contains("x-correlation-id"))
            return headers.GetValues("x-correlation-id").FirstOrDefault()!;

        // Use existing correlation ID from AsyncLocal if available, otherwise generate a new one
        var id = !string.IsNullOrEmpty(NetworkAsyncLocals.CorrelationId.Value)
            ? NetworkAsyncLocals.CorrelationId.Value
            : Guid.NewGuid().ToString();

        // The ambient AsyncLocal id ties the requests of one logical flow together; without one,
        // each message gets a new GUID. The header stays on this message, so a later pass returns
        // the same id.
        headers.Add("x-correlation-id", id);
        return id;
    }

    /// <summary>
    /// Determines whether the request carries an Authorization header with a non-empty credential.
    /// </summary>
    /// <param name="request">The HTTP request message to check.</param>
    /// <returns>True if a non-empty Authorization credential is present.</returns>
    public static bool HasNonEmptyAuthorizationHeader(HttpRequestMessage request)
    {
        return HasNonEmptyAuthorizationHeader(request.Headers);
    }

    /// <summary>
    /// Determines whether the headers contain an Authorization header with a non-empty credential.
    /// </summary>
    /// <param name="headers">The request headers to check.</param>
    /// <returns>True if a non-empty Authorization credential is present.</returns>
    public static bool HasNonEmptyAuthorizationHeader(HttpRequestHeaders headers)
    {
        // Covers well-formed typed values. Parameter is the part after the scheme, so "Bearer abc"
        // gives "abc".
        if (!string.IsNullOrWhiteSpace(headers.Authorization?.Parameter))
            return true;

        if (!headers.TryGetValues("Authorization", out var headerValues))
            return false;

        return headerValues.Any(HasNonEmptyAuthorizationCredential);
    }

    private static bool HasNonEmptyAuthorizationCredential(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return false;

        // A value that does not parse as scheme plus credential counts as non-empty. A parsed
        // scheme with no parameter, such as "Bearer" alone, does not.
        return !AuthenticationHeaderValue.TryParse(value, out var authenticationHeader) ||
               !string.IsNullOrWhiteSpace(authenticationHeader.Parameter);
    }
}
