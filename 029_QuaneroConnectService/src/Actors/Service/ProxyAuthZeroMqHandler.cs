using System.Text.Json;
using Akka.Actor;
using Akka.Event;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.HttpClient.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Enums;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ConnectService.Actors.Service;

/// <summary>
/// Tells every ZeroMQ client (PROXY_AUTH_REQUIRED to ALL) when an HTTP call met a proxy that asks
/// for credentials, so a front end can ask the user and answer with SET_PROXY_CREDENTIALS.
/// </summary>
public class ProxyAuthZeroMqHandler : ReceiveActor
{
    private const string BroadcastTarget = "ALL";

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IHttpResponseObserver _httpResponseObserver;
    private readonly IZeroMqClient _zeroMqClient;
    /// <summary>
    /// Cached because OnProxyAuthRequired runs on the observer's thread, where the actor's Self and
    /// Context cannot be read.
    /// </summary>
    private readonly IActorRef _self;

    public ProxyAuthZeroMqHandler(IHttpResponseObserver httpResponseObserver, IZeroMqClient zeroMqClient)
    {
        _httpResponseObserver = httpResponseObserver;
        _zeroMqClient = zeroMqClient;
        _self = Self;

        Receive<ProxyAuthInfo>(HandleProxyAuthRequired);
    }

    protected override void PreStart()
    {
        base.PreStart();
        // Subscribed here and removed in PostStop, so the observer does not stay attached to a
        // stopped actor.
        _httpResponseObserver.ProxyAuthRequired += OnProxyAuthRequired;
    }

    protected override void PostStop()
    {
        _httpResponseObserver.ProxyAuthRequired -= OnProxyAuthRequired;
        base.PostStop();
    }

    /// <summary>
    /// Runs outside the actor; Tell moves the event into the mailbox so HandleProxyAuthRequired
    /// handles events one at a time.
    /// </summary>
    private void OnProxyAuthRequired(ProxyAuthInfo info) => _self.Tell(info);

    private void HandleProxyAuthRequired(ProxyAuthInfo info)
    {
        // A null ProxyUrl or TargetUrl is written as JSON null rather than failing.
        var data = JsonSerializer.Serialize(new
        {
            proxyUrl = info.ProxyUrl?.ToString(),
            targetUrl = info.TargetUrl?.ToString(),
            authenticationType = info.AuthenticationType.ToString(),
            proxyAuthenticateHeader = info.ProxyAuthenticateHeader,
            timestamp = info.Timestamp
        });

        // Each broadcast gets a new GUID as correlation id; a failed send is only logged, not
        // retried.
        var sent = _zeroMqClient.SendEvent(BroadcastTarget, ZeroMqBroadcastEvent.ProxyAuthRequired.ToEventName(),
            data, Guid.NewGuid().ToString());
        _logger.Info("Proxy authentication required for {0}; broadcast sent: {1}", info.ProxyUrl, sent);
    }
}
