/*
 * Keeps the latest fonts info and project ID per document path in a ConcurrentDictionary, so
 * concurrent callers need no extra locking. Paths compare by exact ordinal string equality, and
 * lookups for unknown paths return null.
 */
using System.Collections.Concurrent;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.IWorkIntegration.Services.Interfaces;

namespace Quanero.IWorkIntegration.Services;

public class WorkDocumentMetadataCache : IWorkDocumentMetadataCache
{
    private readonly ConcurrentDictionary<string, CachedDocumentMetadata> _cache = new();

    private sealed record CachedDocumentMetadata(
        IReadOnlyList<DocumentFontInfo> FontsInfo,
        string? DocumentProjectId);

    public void Store(string documentPath, IReadOnlyList<DocumentFontInfo> fontsInfo, string? documentProjectId = null)
    {
        // Replaces the whole entry, so storing without a project ID erases one stored earlier for
        // the same path.
        _cache[documentPath] = new CachedDocumentMetadata(fontsInfo, documentProjectId);
    }

    public IReadOnlyList<DocumentFontInfo>? GetFontsInfo(string documentPath)
    {
        return _cache.TryGetValue(documentPath, out var entry) ? entry.FontsInfo : null;
    }

    public string? GetDocumentProjectId(string documentPath)
    {
        return _cache.TryGetValue(documentPath, out var entry) ? entry.DocumentProjectId : null;
    }

    public void Clear(string documentPath)
    {
        // Removing a path that is not cached does nothing.
        _cache.TryRemove(documentPath, out _);
    }

    public void ClearAll()
    {
        _cache.Clear();
    }
}
