/*
 * Holds the PubNub connection settings, with empty-string defaults, a "Warning" log level and a
 * five-second retry interval.
 */
namespace Quanero.Pubnub.Contracts.Configuration
{
    public class PubnubConfiguration
    {
        public string SubscribeKey { get; init; } = string.Empty;
        /// <summary>
        /// This is the only property with a public setter, so it can still be changed after the
        /// object is built.
        /// </summary>
        public string PubnubUUID { get; set; } = string.Empty;
        public string Origin { get; init; } = string.Empty;
        public PubnubProxyCredentials? ProxyCredentials { get; init; }
        public string LogLevel { get; init; } = "Warning";
        public string? HttpClientName { get; init; }
        public int RetryIntervalSeconds { get; init; } = 5;
    }
}
