/*
 * Enriches batches of font processing items in steps: it looks up font metadata by Md5 in the
 * database through crudDbActor, fills gaps from the GraphQL client, writes that metadata back in
 * bulk, records one vault row per user and font, and queues downloads for fonts that have no cache
 * record. Each public method turns its input into a list, awaits one or two Asks on the given
 * actor, and returns the items it received. FetchFontMetaData is the only step that changes the
 * items, by setting FontMetaData.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.ActorMessages.FontCacheMessages;
using Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Config;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Mappers;
using Quanero.FontStorage.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Shareable.Core.Extensions;
using CollectionExtensions = System.Collections.Generic.CollectionExtensions;
using DictionaryExtensions = Quanero.Shareable.Core.Extensions.DictionaryExtensions;

namespace Quanero.FontStorage.Core;

public class FontStorageFlowHelper(
    IGqlClient gqlClient,
    ILogger<FontStorageFlowHelper> logger,
    IOptions<FontStorageFlowConfig> fontStorageFlowOptions): IFontStorageFlowsHelper
{
    /// <summary>
    /// Sets FontMetaData on every item. Md5s that the database already knows keep the database
    /// values, and only the missing ones are sent to GraphQL. The two result sets are merged before
    /// the lookup, and items found in neither source end up with null FontMetaData.
    /// </summary>
    public async Task<IEnumerable<FontStorageProcessingItem>> FetchFontMetaData(IEnumerable<FontStorageProcessingItem> storageProcessingItems, IActorRef crudDbActor)
    {
        var items = storageProcessingItems.ToList();
        var requestMd5s = items.Select(item => item.Variation.Md5).ToList();
        var fontMetaDataFromDbTask = crudDbActor.Ask<GetFontMetaDataResponse>(new GetFontMetaDataByFontMd5SMessage(requestMd5s));
        var fontMetaDataFromDbResponse = await fontMetaDataFromDbTask;
        var fontMetaDataFromDb = fontMetaDataFromDbResponse.FontMetaData
            .ToDictionary(x => x.Key, x => x.Value);
        
        // An Md5 counts as missing when the database reply lacks it and also when it maps to null.
        // For example, if the request is A, B, C and the reply holds only A, GraphQL is asked for
        // B and C.
        var missedMd5S = requestMd5s.Where(md5 => CollectionExtensions.GetValueOrDefault(fontMetaDataFromDb, md5) == null).ToList();
        var fontMetaDataFromGql = await GetFontMetaData(missedMd5S);
        
        // Database entries and GraphQL entries are combined by the shared Merge helper, which is
        // called with OrdinalIgnoreCase.
        var fontMetaData = DictionaryExtensions.Merge(fontMetaDataFromDb, fontMetaDataFromGql, StringComparison.OrdinalIgnoreCase);
        
        foreach (var item in items)
        {
            // GetValueOrDefault yields null for an Md5 absent from the merged dictionary. Such
            // items are therefore overwritten with null rather than skipped.
            var fontMD = CollectionExtensions.GetValueOrDefault(fontMetaData, item.Variation.Md5);
            item.FontMetaData = fontMD;
        }

        return items;
    }
    
    /// <summary>
    /// Sends every non-null FontMetaData in one bulk update to the unified database. The content of
    /// the response is not read, and the items pass on unchanged.
    /// </summary>
    public async Task<IEnumerable<FontStorageProcessingItem>> CreateOrUpdateFontMetaData(IEnumerable<FontStorageProcessingItem> storageProcessingItems, IActorRef crudDbActor)
    {
        var items = storageProcessingItems.ToList();
        var bulkUpdateMessage = new BulkUpdateEntityMessage<FontMetaData>()
        {
            DbId = DbId.UnifiedDb,
            Entities = items.Where(item => item.FontMetaData != null).Select(item => item.FontMetaData)
        };
        await crudDbActor.Ask<BulkUpdateEntityResponse<FontMetaData>>(bulkUpdateMessage);
        return items;
    }

    public async Task<IEnumerable<FontStorageProcessingItem>> SaveFontVaultItems(IEnumerable<FontStorageProcessingItem> storageProcessingItems, IActorRef crudDbActor)
    {
        var items = storageProcessingItems.ToList();
        // The timestamp is taken once, before the projection, so every vault row in the batch
        // carries the same modification time.
        var modifiedAt = DateTime.UtcNow;
        var fontVaultEnumerable = items.Select(item => new FontVaultItem(item.UserId, item.Variation.Md5, modifiedAt));
        var bulkUpdateMessage = new BulkUpdateEntityMessage<FontVaultItem>()
        {
            DbId = DbId.UnifiedDb,
            Entities = fontVaultEnumerable
        };
        await crudDbActor.Ask<BulkUpdateEntityResponse<FontVaultItem>>(bulkUpdateMessage);
        return items;
    }

    /// <summary>
    /// Queues a download for each Md5 that has no font cache record. Cached fonts produce no
    /// request.
    /// </summary>
    public async Task<IEnumerable<FontStorageProcessingItem>> StartFontDownload(IEnumerable<FontStorageProcessingItem> storageProcessingItems, IActorRef fontDownloadActor, IActorRef crudDbActor)
    { 
        var items = storageProcessingItems.ToList();
        var fontDownloadFolder = fontStorageFlowOptions.Value.FontDownloadFolder;
        var requestMd5s = items.Select(item => item.Variation.Md5).ToList();
        var getFontCacheResponse =
            await crudDbActor.Ask<GetFontCacheRecordsResponse>(new GetFontCacheRecordsByMdFives(requestMd5s));
        
        var fontCachedRecords = getFontCacheResponse.FontCacheRecords
            .ToDictionary(x => x.Key, x => x.Value);
        
        // Like the metadata step, an Md5 that maps to null counts the same as one absent from the
        // reply.
        var missedMd5S = requestMd5s.Where(md5 => CollectionExtensions.GetValueOrDefault(fontCachedRecords, md5) == null).ToList();
        // Each request gets a fresh Guid id, the configured download folder, Eventual priority,
        // Pending status, the current UTC time and Permanent activation, with empty strings in its
        // other text fields.
        var fontDownloadRequests = missedMd5S
            .Select(item => new FontDownloadRequest(Guid.NewGuid().ToString(), item, fontDownloadFolder, string.Empty,
                RequestSource.Eventual.ToPriority(), RequestStatus.Pending, DateTime.UtcNow,
                FontDownloadRequestErrorCode.None, string.Empty, ActivationType.Permanent))
            .ToList();

        // The message is still sent when every font is cached, and then Requests is an empty list.
        var addFontDownloadRequest = new AddFontDownloadRequest { Requests = fontDownloadRequests };
        await fontDownloadActor.Ask<AddFontDownloadRequestResponse>(addFontDownloadRequest);

        return storageProcessingItems;
    }

    /// <summary>
    /// Queries GraphQL for the given Md5s and keys the mapped FontMetaData by Md5. Any exception is
    /// logged and turns into an empty dictionary, so the caller carries on with database data only.
    /// This includes ToDictionary throwing on a duplicate Md5 in the reply.
    /// </summary>
    private async Task<Dictionary<string, FontMetaData>> GetFontMetaData(IEnumerable<string> md5s)
    {
        try
        {
            var items = new List<string>();
            items.AddRange(md5s);
            var input = new VariationsInput(items );
            var variations = await gqlClient.GetFontMetaData(input);
            return variations.ToDictionary(variation => variation.Md5, VariationToFontMetaDataMapper.MapVariationToFontMetaData);
        }
        catch (Exception e)
        {
            logger.LogError(e, "Exception Received because of GQL error {Message}", e.Message);
            return new Dictionary<string, FontMetaData>();
        }
    }
}
