/*
 * Turns either an HTTP response or the exception from a failed send into a uniform
 * HttpResponseWrapper<HttpContent>, mapping exception types to status codes for the failure case.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Quanero.HttpClient.Contracts.DataModel;

namespace Quanero.HttpClient.Core.Helper;

public static class HttpResponseWrapperHelper
{
    public static HttpStatusCode GetHttpStatusCode(Exception ex)
    {
        // The arms are tried in order. A refused socket connection gives 503, other socket errors
        // give 500 and timeouts give 408. An HttpRequestException gives its own status, or 500
        // when it has none, and a null exception also falls through to 500.
        return ex switch
        {
            HttpRequestException httpException => httpException.StatusCode ?? HttpStatusCode.InternalServerError,
            SocketException when ex is SocketException { SocketErrorCode: SocketError.ConnectionRefused } => HttpStatusCode.ServiceUnavailable,
            SocketException => HttpStatusCode.InternalServerError,
            TimeoutException => HttpStatusCode.RequestTimeout,
            _ => HttpStatusCode.InternalServerError
        };
    }

    public static HttpResponseWrapper<HttpContent> GenerateHttpResponseWrapper(string uri, HttpResponseMessage? response = null, Exception? ex = null)
    {
        // A response takes precedence over ex. With neither, the status is 500 and the description
        // is "Unknown error". ResponseHeaders stays unset on the failure path.
        return response is not null
            ? new HttpResponseWrapper<HttpContent>
            {
                Content = response.Content,
                StatusCode = response.StatusCode,
                StatusDescription = response.ReasonPhrase ?? string.Empty,
                Url = uri,
                IsSuccessStatusCode = response.IsSuccessStatusCode,
                Headers = response.Content?.Headers,
                ResponseHeaders = response.Headers
            }
            : new HttpResponseWrapper<HttpContent>
            {
                Content = null,
                StatusCode = GetHttpStatusCode(ex!),
                StatusDescription = ex?.Message ?? "Unknown error",
                Url = uri,
                IsSuccessStatusCode = false,
                Headers = null
            };
    }
}
