using Quanero.HttpClient.Contracts.Enums;

namespace Quanero.HttpClient.Contracts.Interfaces;

/// <summary>
/// Provides default request headers from multiple sources with configurable merging strategies.
/// </summary>
public interface IRequestsHeadersProvider
{
    /// <summary>
    /// Adds a custom static header to the provider.
    /// </summary>
    void AddHeader(string key, string value);

    /// <summary>
    /// Removes a static header from the default header set.
    /// </summary>
    void RemoveHeader(string key);

    /// <summary>
    /// Retrieves merged default headers from all sources based on the specified strategy.
    /// </summary>
    Task<IDictionary<string, string>> GetHeadersAsync(HttpRequestMessage request, HeaderMergeStrategy mergeStrategy);
}
