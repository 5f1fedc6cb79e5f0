// Replaces the unserved package Auth0.AuthenticationApi: AuthenticationApiClient.GetTokenAsync
// (authorization code + PKCE, refresh token) over HttpClientAuthenticationConnection.
// HTTP shape (OAuth 2.0 token endpoint as the Auth0 Authentication API documents it):
//   POST {baseUri}/oauth/token, Content-Type: application/x-www-form-urlencoded
//     grant_type=authorization_code&client_id=..&code=..&code_verifier=..&redirect_uri=..
//     grant_type=refresh_token&client_id=..&refresh_token=..
//   200 -> {"access_token":..,"refresh_token":..,"id_token":..,"token_type":"Bearer","expires_in":86400}
//   4xx/5xx -> {"error":"invalid_grant","error_description":".."}, thrown as ErrorApiException.
using System.Net.Http.Json;
using System.Text.Json;
using Auth0.AuthenticationApi.Models;
using Auth0.Core.Exceptions;

namespace Auth0.AuthenticationApi;

/// <summary>Sends the authentication API's requests with the given HttpClient.</summary>
public class HttpClientAuthenticationConnection : IDisposable
{
    private readonly HttpClient _httpClient;

    public HttpClientAuthenticationConnection(HttpClient httpClient) => _httpClient = httpClient;

    internal async Task<T> PostFormAsync<T>(Uri uri, IDictionary<string, string> form, CancellationToken cancellationToken)
    {
        using var content = new FormUrlEncodedContent(form);
        using HttpResponseMessage response = await _httpClient.PostAsync(uri, content, cancellationToken);
        if (!response.IsSuccessStatusCode)
        {
            ApiError? apiError = null;
            try
            {
                apiError = await response.Content.ReadFromJsonAsync<ApiError>(cancellationToken);
            }
            catch (JsonException)
            {
                // A body that is not the JSON error shape leaves ApiError null.
            }

            throw new ErrorApiException(response.StatusCode, apiError);
        }

        return await response.Content.ReadFromJsonAsync<T>(cancellationToken)
               ?? throw new JsonException($"Empty answer from {uri}");
    }

    /// <summary>
    /// This stub always disposes the HttpClient it was given, while Auth0's connection disposes
    /// only an HttpClient it created itself, never one passed in.
    /// </summary>
    public void Dispose() => _httpClient.Dispose();
}

public class AuthenticationApiClient : IDisposable
{
    private readonly Uri _baseUri;
    private readonly HttpClientAuthenticationConnection _connection;

    public AuthenticationApiClient(Uri baseUri, HttpClientAuthenticationConnection connection)
    {
        _baseUri = baseUri;
        _connection = connection;
    }

    public Task<AccessTokenResponse> GetTokenAsync(AuthorizationCodePkceTokenRequest request,
        CancellationToken cancellationToken = default) =>
        _connection.PostFormAsync<AccessTokenResponse>(TokenUri(), new Dictionary<string, string>
        {
            ["grant_type"] = "authorization_code",
            ["client_id"] = request.ClientId,
            ["code"] = request.Code,
            ["code_verifier"] = request.CodeVerifier,
            ["redirect_uri"] = request.RedirectUri
        }, cancellationToken);

    public Task<AccessTokenResponse> GetTokenAsync(RefreshTokenRequest request,
        CancellationToken cancellationToken = default) =>
        _connection.PostFormAsync<AccessTokenResponse>(TokenUri(), new Dictionary<string, string>
        {
            ["grant_type"] = "refresh_token",
            ["client_id"] = request.ClientId,
            ["refresh_token"] = request.RefreshToken
        }, cancellationToken);

    public void Dispose() => _connection.Dispose();

    private Uri TokenUri() => new(_baseUri, "oauth/token");
}
