using System;
using System.Threading.Tasks;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.ActorMessages;

namespace Quanero.PluginManagement.Interfaces;

/// <summary>
/// Shared batched-fetch helper for handlers that fetch font metadata sets
/// through FontStorage / Db supervisor.
/// </summary>
public interface IBatchedMetadataFetcher
{
    /// <summary>Fetch font metadata by md5 hashes in batches of the given size.</summary>
    Task<FetchFontMetaDataByMdFivesResponse> FetchMetaDataByMdFivesInBatchesAsync(
        string[] md5s,
        int batchSize,
        TimeSpan timeout);

    /// <summary>Fetch font metadata by postscript names in batches of the given size.</summary>
    Task<FetchFontMetaDataByPsNamesResponse> FetchMetaDataByPsNamesInBatchesAsync(
        string[] psNames,
        int batchSize,
        TimeSpan timeout);

    /// <summary>Look up installed-fonts metadata DB rows by family name.</summary>
    Task<GetInstalledFontsMetaDataByFamilyNamesResponse> FetchInstalledFontsByFamilyNamesAsync(
        string[] familyNames,
        TimeSpan timeout);

    /// <summary>Look up installed-fonts metadata DB rows by postscript name.</summary>
    Task<GetInstalledFontsMetaDataByPsNamesResponse> FetchInstalledFontsByPsNamesAsync(
        string[] psNames,
        TimeSpan timeout);
}
