using System.Net;
using System.Net.Http.Headers;

namespace Quanero.Sharable.Common.DataModal;

/// <summary>
/// A finished HTTP call: status, content and both header collections.
/// </summary>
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
