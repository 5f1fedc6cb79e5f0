// Replaces the unserved package Auth0.AuthenticationApi (its Auth0.Core part): the exception
// thrown when the authentication API answers with an error, and the error body it carries.
using System.Net;
using System.Text.Json.Serialization;

namespace Auth0.Core.Exceptions;

/// <summary>The OAuth error body: {"error": "...", "error_description": "..."}.</summary>
public class ApiError
{
    [JsonPropertyName("error")]
    public string? Error { get; set; }

    [JsonPropertyName("error_description")]
    public string? Message { get; set; }
}

public class ErrorApiException : Exception
{
    public ErrorApiException(HttpStatusCode statusCode, ApiError? apiError)
        : base(apiError?.Message ?? apiError?.Error ?? $"Authentication API answered {(int)statusCode}")
    {
        StatusCode = statusCode;
        ApiError = apiError;
    }

    public HttpStatusCode StatusCode { get; }

    public ApiError? ApiError { get; }
}
