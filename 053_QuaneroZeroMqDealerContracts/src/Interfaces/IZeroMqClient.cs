namespace Quanero.ZeroMqDealer.Contracts.Interfaces
{
    /// <summary>
    /// Interface for ZeroMQ client communication
    /// </summary>
    public interface IZeroMqClient : IDisposable
    {
        /// <summary>
        /// Event raised when a message is received
        /// </summary>
        event EventHandler<ZeroMqMessageEventArgs>? MessageReceived;

        /// <summary>
        /// Gets whether the client is connected
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Gets the client identifier
        /// </summary>
        string ClientId { get; }

        /// <summary>
        /// Gets the last error message
        /// </summary>
        string? LastError { get; }

        /// <summary>
        /// Connect to the ZeroMQ proxy
        /// </summary>
        /// <param name="socketPath">Path to the Unix domain socket</param>
        /// <param name="clientId">Client identifier</param>
        /// <returns>True if connection successful</returns>
        Task<bool> Connect(string socketPath, string clientId);

        /// <summary>
        /// Disconnect from the proxy
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Send an event to a target client
        /// </summary>
        /// <param name="target">Target client ID</param>
        /// <param name="eventType">Event type</param>
        /// <param name="data">Event data</param>
        /// <param name="correlationId">Correlation ID</param>
        /// <returns>True if message sent successfully</returns>
        bool SendEvent(string target, string eventType, string data, string correlationId);
    }
}
