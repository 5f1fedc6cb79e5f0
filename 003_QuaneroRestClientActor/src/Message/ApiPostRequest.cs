/*
 * Message asking the REST actor to POST Content to Url, with Id echoed back in the reply.
 */
using System.Collections.Generic;
using System.Net.Http;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.RestClient.Actor.Message;

public class ApiPostRequest
{
    public ApiPostRequest(string id, string url, HttpContentWrapper content, IDictionary<string, string> headers = null)
    {
        Id = id;
        Url = url;
        Content = content;
        // Headers default to null and are handed to the HTTP client as they are.
        Headers = headers;
    }

    public string Id { get; }
    public string Url { get; }
    public IDictionary<string, string> Headers { get; }
    public HttpContentWrapper Content { get; }
}
