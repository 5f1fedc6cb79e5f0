/*
 * Akka actor that turns request messages into IHttpClient calls and answers each sender with an
 * ApiResponse carrying the request's Id. Each handler takes the sender, awaits the client, then
 * replies. The client also reports responses through a registered callback. Responses whose status
 * code maps to a response type are wrapped in a ForwardMessage and told to this actor; all others
 * are dropped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akka.Actor;
using Quanero.HttpClient.Interface;
using Quanero.RestClient.Actor.Message;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.DataModal;
using ApiResponse = Quanero.RestClient.Actor.Message.ApiResponse;
using System.Net;
using System.Net.Http;
using Quanero.Sharable.Common.Message;

namespace Quanero.RestClient.Actor;

public class RestClientActor : MessageRouterReceiveActor
{
    private readonly IHttpClient httpClient;
    /// <summary>
    /// Kept from the constructor because the HTTP client may invoke the callback outside this
    /// actor's message handling, where Context is not usable.
    /// </summary>
    private readonly IActorContext selfContext;

    /// <summary>
    /// Only 401 is mapped, so only unauthorized responses get forwarded.
    /// </summary>
    private readonly IDictionary<HttpStatusCode, string> statusCodeToResponseTypeMap =
        new Dictionary<HttpStatusCode, string> { { HttpStatusCode.Unauthorized, "Unauthenticated" } };

    public RestClientActor(IHttpClient IHttpClient)
    {
        httpClient = IHttpClient;
        selfContext = Context;

        httpClient.RegisterCallback(HttpResponseCallback);
        
        ReceiveAsync<ApiRequest>(HandleApiRequest);
        ReceiveAsync<ApiPostRequest>(HandleApiPostRequest);
        ReceiveAsync<ApiHeadRequest>(HandleHeadRequest);
    }

    private async Task HandleApiRequest(ApiRequest request)
    {
        // Taken before the await so the reply goes to the requester of this message.
        var senderRef = Sender;

        var response = await httpClient.GetStringAsync(request.Url, request.Headers);

        senderRef.Tell(new ApiResponse(request.Id, response));
    }

    private async Task HandleApiPostRequest(ApiPostRequest request)
    {
        var senderRef = Sender;

        var response = await httpClient.PostAsync(request.Url, request.Content, request.Headers);

        senderRef.Tell(new ApiResponse(request.Id, response));
    }

    private async Task HandleHeadRequest(ApiHeadRequest request)
    {
        var senderRef = Sender;

        var response = await httpClient.HeadAsync(request.Url, null);

        // ApiHeadRequest has no Id, so the reply uses an empty one.
        senderRef.Tell(new ApiResponse(string.Empty, response));
    }

    private void HttpResponseCallback(HttpResponseWrapper<HttpContent> response)
    {
        var responseType = GetApiServerResponseType(response.StatusCode);

        if (responseType == null) return;

        ForwardMessageBase responseMessage = new ForwardMessage<HttpResponseWrapper<HttpContent>>(responseType, response);
        selfContext.Self.Tell(responseMessage);
    }

    /// <summary>
    /// Example: 401 yields "Unauthenticated", while 404 is absent from the map and yields null.
    /// </summary>
    private string GetApiServerResponseType(HttpStatusCode statusCode)
    {
        if (statusCodeToResponseTypeMap.ContainsKey(statusCode))
            return statusCodeToResponseTypeMap[statusCode];

        return null;
    }
}
