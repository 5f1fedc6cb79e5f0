/*
 * Abstracts a PubNub client: it raises events for incoming messages and status changes, and
 * manages per-channel subscriptions, health checks and reconnection.
 */
using Quanero.Pubnub.Contracts.Wrappers;

namespace Quanero.Pubnub.Contracts.Interfaces;

public interface IPubnub
{
    public event MessageCallback? OnMessageReceived;
    public event StatusCallback? OnStatusChanged;

    void Subscribe(string channel);
    void Unsubscribe(string channel);
    ISet<string> UnsubscribeAll();
    void Destroy();
    Task<bool> CheckStatus();

    Task<bool> Reconnect();
}
