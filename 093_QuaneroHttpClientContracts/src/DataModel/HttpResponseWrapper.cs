/*
 * Carries a response's status, success flag, URL, content headers and response headers, with the
 * body typed as T; every property is settable.
 */
using System.Net;
using System.Net.Http.Headers;

namespace Quanero.HttpClient.Contracts.DataModel;

public class HttpResponseWrapper<T>
{
    public T Content { get; set; }
    public HttpStatusCode StatusCode { get; set; }
    public string StatusDescription { get; set; }
    public bool IsSuccessStatusCode { get; set; }
    public string Url { get; set; }
    public HttpContentHeaders Headers { get; set; }
    public HttpResponseHeaders ResponseHeaders { get; set; }
}
