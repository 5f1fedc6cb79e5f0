using Quanero.NetworkStatus.Contracts.EventArguments;
using Microsoft.Extensions.Logging;

namespace Quanero.NetworkStatus.Contracts.Interfaces;

/// <summary>
/// Interface for monitoring network status of URLs and notifying subscribers of changes in availability.
/// </summary>
public interface INetworkStatusMonitor
{
    /// <summary>
    /// Occurs when the status of a monitored URL changes. Subscribers will be notified with the URL and its new status.
    /// </summary>
    event EventHandler<NetworkAvailabilityEventArgs> OnStatusChange;

    /// <summary>
    /// Starts monitoring the specified URL.
    /// </summary>
    /// <param name="Url">The URL to monitor.</param>
    /// <param name="Method">The HTTP method to use when checking the URL.</param>
    void StartMonitoring(string Url, HttpMethod Method);

    /// <summary>
    /// Starts monitoring the specified URL with a custom request header provider.
    /// </summary>
    /// <param name="Url">The URL to monitor.</param>
    /// <param name="Method">The HTTP method to use when checking the URL.</param>
    /// <param name="requestHeadersProvider">A delegate that is called before each check to provide custom request headers.</param>
    void StartMonitoring(
        string Url,
        HttpMethod Method,
        Func<IReadOnlyDictionary<string, string>>? requestHeadersProvider);

    /// <summary>
    /// Stops monitoring the specified URL.
    /// </summary>
    /// <param name="Url">The URL to stop monitoring.</param>
    void StopMonitoring(string Url);

    /// <summary>
    /// Requests an immediate asynchronous check for the status of the specified URL.
    /// </summary>
    /// <param name="url">The URL to check for status.</param>
    void RequestCheck(string url);

    /// <summary>
    /// Sets the log level for the network status monitor.
    /// </summary>
    /// <param name="logLevel">The log level to set.</param>
    void SetLogLevel(LogLevel logLevel);

    /// <summary>
    /// Checks if the specified URL is reachable using the specified HTTP method.
    /// </summary>
    /// <param name="url">The URL to check for reachability.</param>
    /// <param name="method">The HTTP method to use when checking the URL.</param>
    /// <param name="requestHeadersProvider">A delegate that is called before each check to provide custom request headers.</param>
    /// <returns>True if the URL is reachable; otherwise, false.</returns>
    Task<bool> CheckUrlReachability(
     string url,
     HttpMethod method,
     Func<IReadOnlyDictionary<string, string>>? requestHeadersProvider = null);
}
