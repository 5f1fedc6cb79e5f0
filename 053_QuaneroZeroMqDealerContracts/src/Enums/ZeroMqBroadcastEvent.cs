namespace Quanero.ZeroMqDealer.Contracts.Enums
{
    /// <summary>
    /// Events that can be broadcast from the proxy
    /// </summary>
    public enum ZeroMqBroadcastEvent
    {
        /// <summary>
        /// Proxy is requesting authentication from a newly connected client
        /// </summary>
        ProxyAuthRequired
    }

    /// <summary>
    /// Extension methods for working with broadcast events
    /// </summary>
    public static class ZeroMqBroadcastEventExtensions
    {
        /// <summary>
        /// Converts a broadcast event to its string representation
        /// </summary>
        /// <param name="eventType">The event to convert</param>
        /// <returns>String representation of the event</returns>
        public static string ToEventName(this ZeroMqBroadcastEvent eventType) => eventType switch
        {
            ZeroMqBroadcastEvent.ProxyAuthRequired => "PROXY_AUTH_REQUIRED",
            _ => nameof(eventType)
        };
    }
}
