/*
 * Message asking the REST actor for a GET whose body comes back as a string, tagged with Id.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace Quanero.RestClient.Actor.Message;

public class ApiRequest
{
    public ApiRequest(string id, string url, IDictionary<string, string> headers = null, HttpContent content = null)
    {
        Id = id;
        Url = url;
        // Null headers are handed to the HTTP client unchanged.
        Headers = headers;
        Content = content;
    }

    public string Id { get; }
    public string Url { get; }
    public IDictionary<string, string> Headers { get; }
    public HttpContent Content { get; }
}
