/*
 * Reply that pairs a request's Id with its wrapped string response; HEAD replies carry an empty
 * Id.
 */
using Quanero.Sharable.Common.DataModal;

namespace Quanero.RestClient.Actor.Message;

public class ApiResponse
{
    public ApiResponse(string id, HttpResponseWrapper<string> response)
    {
        Id = id;
        Response = response;
    }

    public string Id { get; }
    public HttpResponseWrapper<string> Response { get; }
}
