using System;
using System.Threading.Tasks;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Service for handling document MD5 calculations and metadata operations.
/// </summary>
/// <param name="hashCalculatorFactory">The hash calc factory, to create MD5 hash calculator.</param>
public class DocumentMetaDataHelper(IHashCalculatorFactory hashCalculatorFactory) : IDocumentMetaDataHelper
{
    /// <summary>
    /// One MD5 calculator serves two purposes: it hashes file contents for DocMD5 and hashes the
    /// path string for DocId.
    /// </summary>
    private readonly IHashCalculator _mdFivesHashCalculator =
        hashCalculatorFactory.Create(HashAlgorithm.MD5);

    /// <summary>
    /// Computes MD5 hash for document and returns result.
    /// </summary>
    /// <param name="documentPath">Path to the document</param>
    /// <returns>Document MD5 hash</returns>
    public async Task<string> ComputeDocMD5Async(string documentPath)
    {
        try
        {
            // Hashing cannot be cancelled once started, because no token is passed in.
            var md5Hash = await _mdFivesHashCalculator.ComputeFileHash(documentPath, System.Threading.CancellationToken.None);
            return md5Hash;
        }
        catch (Exception)
        {
            // Any exception becomes an empty string, so metadata is still built and callers must
            // treat an empty MD5 as "not computed".
            return string.Empty;
        }
    }

    /// <summary>
    /// Gets plugin metadata from plugin message.
    /// </summary>
    /// <param name="pluginMessage">Plugin message containing app information</param>
    /// <returns>Plugin metadata</returns>
    public PluginMetaData GetPluginMetaData(PluginEventMessage pluginMessage)
    {
        var appId = GetAppId(pluginMessage);
        // Null fields become empty strings, so PluginMetaData never carries null for version or
        // name.
        var appVersion = pluginMessage.AppVersion ?? string.Empty;
        var pluginVersion = pluginMessage.PluginVersion ?? string.Empty;
        var appName = pluginMessage.AppName ?? string.Empty;

        return new PluginMetaData(appId, appName, appVersion, pluginVersion);
    }

    /// <summary>
    /// Processes document asynchronously to get document metadata.
    /// </summary>
    /// <param name="pluginMessage">Plugin document event message</param>
    /// <returns>Document metadata</returns>
    public async Task<DocumentMetaData> GetDocumentMetaDataAsync(PluginDocEventMessage pluginMessage)
    {
        // Generate a stable DocId from the path and compute the document MD5
        var documentPath = pluginMessage.DocumentPath;
        // DocId depends only on the path text, so it stays the same across edits, while DocMD5
        // changes with the content.
        var docId = GenerateDocId(documentPath);
        var docMD5 = await ComputeDocMD5Async(documentPath);

        return new DocumentMetaData(docId, documentPath, docMD5);
    }

    private string GenerateDocId(string documentPath)
    {
        return _mdFivesHashCalculator.ComputeHash(documentPath);
    }

    /// <summary>
    /// Returns AppId from message; falls back to SenderId for backward compatibility.
    /// </summary>
    private static string GetAppId(PluginEventMessage pluginMessage)
    {
        // An empty AppId is treated like a missing one; SenderId is returned as is, even if it is
        // also empty.
        return !string.IsNullOrEmpty(pluginMessage.AppId) ? pluginMessage.AppId : pluginMessage.SenderId;
    }
}
