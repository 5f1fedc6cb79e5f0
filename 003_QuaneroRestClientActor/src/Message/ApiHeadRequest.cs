/*
 * Message asking the REST actor to send a HEAD request to Url.
 */
namespace Quanero.RestClient.Actor.Message;

public class ApiHeadRequest
{
    public ApiHeadRequest(string url)
    {
        Url = url;
    }

    public string Url { get; }
}
