/*
 * Fetches font metadata from a font storage actor and installed-font metadata from a database
 * actor, using Akka Ask with a timeout. Lookups by MD5 or PostScript name send one request when
 * the input fits in a single batch. Otherwise they go through a shared helper that splits the
 * input into chunks, runs up to four requests at once and merges the data from the chunks that
 * succeed. Installed-font lookups send a single request for non-empty input and turn any exception
 * into an error response. Failed chunks are logged and dropped, so a batched result can be partial
 * without carrying an error.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.PluginManagement.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.PluginManagement.Helpers;

public class BatchedMetadataFetcher : IBatchedMetadataFetcher
{
    /// <summary>
    /// Caps how many chunk requests are outstanding at once; for example, 10 chunks run as at most
    /// 4 concurrent Asks.
    /// </summary>
    private const int MaxConcurrentBatches = 4;
    private readonly IActorRef _fontStorageActor;
    private readonly IActorRef _crudDbActor;
    private readonly ILogger<BatchedMetadataFetcher> _logger;

    public BatchedMetadataFetcher(IActorDependencyResolver actorDependencyResolver, ILogger<BatchedMetadataFetcher> logger)
    {
        _fontStorageActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontStorageActor);
        _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);
        _logger = logger;
    }

    ///<inheritdoc />
    public async Task<FetchFontMetaDataByMdFivesResponse> FetchMetaDataByMdFivesInBatchesAsync(
        string[] md5s,
        int batchSize,
        TimeSpan timeout)
    {
        // Empty input returns an empty response without messaging the actor.
        if (md5s.Length == 0)
        {
            return new FetchFontMetaDataByMdFivesResponse([]);
        }

        // Single-batch path returns the actor's response as-is, including any Exception it
        // carries, and an Ask timeout propagates to the caller because nothing here catches it,
        // unlike the batched path.
        if (md5s.Length <= batchSize)
        {
            return await _fontStorageActor
                .Ask<FetchFontMetaDataByMdFivesResponse>(
                    new FetchFontMetaDataByMdFives(md5s), timeout);
        }

        // A chunk counts as successful only when its response is non-null with a null Exception.
        // The result holds only collected data, in chunk completion order rather than input order,
        // and reports no chunk errors.
        var allMetadata = await FetchInBatchesAsync<
            FetchFontMetaDataByMdFives,
            FetchFontMetaDataByMdFivesResponse,
            Database.Contracts.Models.Unified.FontMetaData>(
            md5s,
            batchSize,
            timeout,
            chunk => new FetchFontMetaDataByMdFives(chunk),
            response => response?.Exception is null && response is not null,
            response => response?.AllMetadata ?? Enumerable.Empty<Database.Contracts.Models.Unified.FontMetaData>(),
            "MD5");

        return new FetchFontMetaDataByMdFivesResponse(allMetadata.ToArray());
    }

    ///<inheritdoc />
    public async Task<FetchFontMetaDataByPsNamesResponse> FetchMetaDataByPsNamesInBatchesAsync(
        string[] psNames,
        int batchSize,
        TimeSpan timeout)
    {
        if (psNames.Length == 0)
        {
            return new FetchFontMetaDataByPsNamesResponse(new Dictionary<string, List<Database.Contracts.Models.Unified.FontMetaData>>());
        }

        if (psNames.Length <= batchSize)
        {
            return await _fontStorageActor
                .Ask<FetchFontMetaDataByPsNamesResponse>(
                    new FetchFontMetaDataByPsNames(psNames), timeout);
        }

        var allData = await FetchInBatchesAsync<
            FetchFontMetaDataByPsNames,
            FetchFontMetaDataByPsNamesResponse,
            KeyValuePair<string, List<Database.Contracts.Models.Unified.FontMetaData>>>(
            psNames,
            batchSize,
            timeout,
            chunk => new FetchFontMetaDataByPsNames(chunk),
            response => response?.Exception is null && response is not null,
            response => response?.FontMetaDataByPsName ?? Enumerable.Empty<KeyValuePair<string, List<Database.Contracts.Models.Unified.FontMetaData>>>(),
            "PsName");

        // Indexer assignment avoids a duplicate-key exception; if the same name comes back from
        // more than one chunk, the list from the later-completing chunk replaces the earlier one
        // instead of being merged.
        var combinedDictionary = new Dictionary<string, List<Database.Contracts.Models.Unified.FontMetaData>>();
        foreach (var kvp in allData)
        {
            combinedDictionary[kvp.Key] = kvp.Value;
        }

        return new FetchFontMetaDataByPsNamesResponse(combinedDictionary);
    }

    ///<inheritdoc />
    public async Task<GetInstalledFontsMetaDataByFamilyNamesResponse> FetchInstalledFontsByFamilyNamesAsync(
        string[] familyNames,
        TimeSpan timeout)
    {
        if (familyNames.Length == 0)
        {
            return new GetInstalledFontsMetaDataByFamilyNamesResponse(new Dictionary<string, List<Database.Contracts.Models.Unified.InstalledFontsMetaData>>());
        }

        // Unlike the metadata lookups, timeouts and failures here are caught and returned as a
        // response wrapping the exception.
        try
        {
            return await _crudDbActor
                .Ask<GetInstalledFontsMetaDataByFamilyNamesResponse>(
                    new GetInstalledFontsMetaDataByFamilyNamesMessage(familyNames), timeout);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "[BATCH-FamilyName] InstalledFontsMetaData lookup by family names failed");
            return new GetInstalledFontsMetaDataByFamilyNamesResponse(ex);
        }
    }

    ///<inheritdoc />
    public async Task<GetInstalledFontsMetaDataByPsNamesResponse> FetchInstalledFontsByPsNamesAsync(
        string[] psNames,
        TimeSpan timeout)
    {
        if (psNames.Length == 0)
        {
            return new GetInstalledFontsMetaDataByPsNamesResponse(new Dictionary<string, List<Database.Contracts.Models.Unified.InstalledFontsMetaData>>());
        }

        try
        {
            return await _crudDbActor
                .Ask<GetInstalledFontsMetaDataByPsNamesResponse>(
                    new GetInstalledFontsMetaDataByPsNamesMessage(psNames), timeout);
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "[BATCH-PsName] InstalledFontsMetaData lookup by PS names failed");
            return new GetInstalledFontsMetaDataByPsNamesResponse(ex);
        }
    }

    /// <summary>
    /// Sends one request per chunk to the font storage actor and gathers extracted data from
    /// successful responses. For example, 10 items with batchSize 4 give chunks of 4, 4 and 2.
    /// Enumerable.Chunk throws for a batchSize below 1.
    /// </summary>
    private async Task<List<TData>> FetchInBatchesAsync<TRequest, TResponse, TData>(
        string[] items,
        int batchSize,
        TimeSpan timeout,
        Func<string[], TRequest> createRequest,
        Func<TResponse, bool> isSuccess,
        Func<TResponse, IEnumerable<TData>> extractData,
        string type)
    {
        var allData = new List<TData>();
        var chunks = items.Chunk(batchSize).Select(c => c.ToArray()).ToArray();

        _logger.LogInformation(
            "[BATCH-{Type}] Splitting {Count} items into {BatchCount} batch(es) of up to {BatchSize} (maxConcurrent={MaxConcurrent})",
            type, items.Length, chunks.Length, batchSize, MaxConcurrentBatches);

        // Every chunk task starts immediately but waits here for one of four slots; disposal is
        // safe because WhenAll completes only after every task has released its slot.
        using var semaphore = new SemaphoreSlim(MaxConcurrentBatches);
        // Continuations run on thread-pool threads because of ConfigureAwait(false), so the shared
        // List needs this lock while chunks append concurrently.
        var sync = new object();

        await Task.WhenAll(chunks.Select(async chunk =>
        {
            await semaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                var response = await _fontStorageActor
                    .Ask<TResponse>(createRequest(chunk), timeout)
                    .ConfigureAwait(false);

                // A failed response is logged with a generic message and its chunk contributes
                // nothing.
                if (!isSuccess(response))
                {
                    _logger.LogWarning(
                        "[BATCH-{Type}] Batch of {ChunkSize} failed: {Error}",
                        type, chunk.Length, "response error");
                    return;
                }

                var data = extractData(response);
                lock (sync)
                {
                    allData.AddRange(data);
                }
            }
            catch (Exception ex)
            {
                // Catching per chunk keeps one timeout from faulting WhenAll, so the remaining
                // chunks still contribute.
                _logger.LogWarning(ex,
                    "[BATCH-{Type}] Batch of {ChunkSize} timed out or failed, continuing with remaining batches",
                    type, chunk.Length);
            }
            finally
            {
                // Releasing in finally frees the slot on success, failure or exception; a skipped
                // release would leave later chunks waiting forever.
                semaphore.Release();
            }
        })).ConfigureAwait(false);

        // ResultCount counts data items, not successful batches, so it can differ from BatchCount
        // either way.
        _logger.LogInformation(
            "[BATCH-{Type}] Collected {ResultCount} results from {BatchCount} batch(es)",
            type, allData.Count, chunks.Length);

        return allData;
    }

}
