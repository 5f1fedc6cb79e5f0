/*
 * Gives PubNub an HTTP transport that goes through the default system proxy with the given
 * credentials, passing every request verb on to the SDK's own HttpClientService.
 */
using System.Net;
using PubnubApi;

namespace Quanero.Pubnub.Core.Wrappers;

public class QuaneroPubnubHttpClientService : IHttpClientService
{
    private readonly HttpClientService _service;

    public QuaneroPubnubHttpClientService(ICredentials credentials)
    {
        // This changes the process-wide HttpClient.DefaultProxy, so every HttpClient relying on
        // the default proxy now sends these credentials, not only PubNub.
        HttpClient.DefaultProxy.Credentials = credentials;
        _service = new HttpClientService(HttpClient.DefaultProxy);
    }

    public void SetLogger(PubnubLogModule? logger) => _service.SetLogger(logger);

    public Task<TransportResponse?>? GetRequest(TransportRequest transportRequest) =>
        _service.GetRequest(transportRequest);

    public Task<TransportResponse?>? PostRequest(TransportRequest transportRequest) =>
        _service.PostRequest(transportRequest);

    public Task<TransportResponse?>? PutRequest(TransportRequest transportRequest) =>
        _service.PutRequest(transportRequest);

    public Task<TransportResponse?>? DeleteRequest(TransportRequest transportRequest) =>
        _service.DeleteRequest(transportRequest);

    public Task<TransportResponse?>? PatchRequest(TransportRequest transportRequest) =>
        _service.PatchRequest(transportRequest);
}
