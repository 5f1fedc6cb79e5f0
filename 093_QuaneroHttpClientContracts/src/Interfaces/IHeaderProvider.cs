namespace Quanero.HttpClient.Contracts.Interfaces;

/// <summary>
/// Interface for dynamic header providers.
/// </summary>
public interface IHeaderProvider
{
    /// <summary>
    /// RemoveProvider and HasProvider on the registry look providers up by this.
    /// </summary>
    string Name { get; }

    Task<IDictionary<string, string>> GetHeadersAsync(HttpRequestMessage request);
}
