/*
 * Serves font storage requests by passing each one to the CRUD database actor with Ask and
 * replying to the sender. The reply carries either the result or the database exception. Adding or
 * reducing usage, retaining or releasing by retainer id, and looking up paths by md5 each take one
 * database round trip. Deleting unused fonts pages through unused cache records, removes each file
 * from disk first, and then deletes database rows only for files that were removed. The 3pf
 * cleanup first collects md5s from 3pf metadata and then runs the same paging loop with a day
 * count of zero. ReceiveAsync finishes each handler before the next message is taken, so Sender
 * still names the requester after the awaits.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages.FontCacheMessages;
using Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontStorage.Actors;

public class FontStorageWorkerActor : ReceiveActor
{
    /// <summary>
    /// Page size sent with every unused-records query in the paging loop.
    /// </summary>
    private const int UnusedFontsPageSize = 100;
    private readonly IActorRef _crudDbActorRef;
    private readonly IFileSystemHelper _fileSystemHelper;
    private readonly ILoggingAdapter _log = Context.GetLogger();
    
    public FontStorageWorkerActor(IActorDependencyResolver actorDependencyResolver, 
        IFileSystemHelper fileSystemHelper)
    {
        // Resolved once at construction; every handler and the deletion helpers send their
        // database requests to this actor.
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDb);
        _fileSystemHelper = fileSystemHelper;
        
        ReceiveAsync<AddFontUsage>(HandleAddFontUsageMessage);
        ReceiveAsync<RemoveFontUsage>(HandleRemoveFontUsageMessage);
        ReceiveAsync<GetFontPathByMd5S>(HandleGetFontPathByMd5SMessage);
        ReceiveAsync<DeleteUnusedFonts>(HandleDeleteUnusedFontsMessage);
        ReceiveAsync<DeleteUnused3PfFontsMessage>(HandleDeleteUnused3pfFontsMessage);
        ReceiveAsync<RetainUsedFonts>(HandleRetainUsedFontsMessage);
        ReceiveAsync<ReleaseAllFontsForGivenId>(HandleReleaseAllFontsForGivenIdMessage);
        ReceiveAny(HandleUnknownMessage);
    }

    private async Task HandleGetFontPathByMd5SMessage(GetFontPathByMd5S message)
    {
        var response = await _crudDbActorRef.Ask<GetFontCacheRecordsResponse>(
            new GetFontCacheRecordsByMdFives(message.FontMd5s));
        
        // Keys come from the database response; a null record becomes a null path instead of
        // throwing. The exception is forwarded next to whatever dictionary came back.
        var result = new GetFontPathByMd5SResponse(response.FontCacheRecords
            .ToDictionary(kvp => kvp.Key, kvp => kvp.Value?.FontPath), response.Exception);
        Sender.Tell(result);
    }

    private async Task HandleAddFontUsageMessage(AddFontUsage usage)
    {
        var response = await _crudDbActorRef.Ask<AddOrIncrementFontUsageResponse>(
            new AddOrIncrementFontUsage(usage.FontUsages));
        // On failure the reply carries only the exception; a reply without an exception means
        // success.
        if (response.Exception != null)
        {
            _log.Warning(response.Exception, "Failed to add font usage for {Count} fonts", usage.FontUsages.Count);
            var failResult = new AddFontUsageResponse
            {
                Exception = response.Exception
            };
            Sender.Tell(failResult);
            return;
        }
        var result = new AddFontUsageResponse();
        Sender.Tell(result);
    }

    private async Task HandleRemoveFontUsageMessage(RemoveFontUsage usage)
    {
        var response = await _crudDbActorRef.Ask<ReduceFontUsageResponse>(
            new ReduceFontUsage(usage.FontMd5s));
        // Same pattern as adding usage: a warning is logged with the md5 count, and the exception
        // goes back to the sender.
        if (response.Exception != null)
        {
            _log.Warning(response.Exception, "Failed to remove font usage for {Count} fonts", usage.FontMd5s.Count);
            var failResult = new RemoveFontUsageResponse
            {
                Exception = response.Exception
            };
            Sender.Tell(failResult);
            return;
        }
        var result = new RemoveFontUsageResponse();
        Sender.Tell(result);
    }

    private async Task HandleRetainUsedFontsMessage(RetainUsedFonts message)
    {
        var response = await _crudDbActorRef.Ask<RetainUsedFontsDbResponse>(
            new RetainUsedFontsMessage(message.RetainerId));
        if (response.Exception != null)
        {
            Sender.Tell(new RetainUsedFontsResponse { Exception = response.Exception });
            return;
        }
        // UpdatedCount is set only on success; a failed reply has the exception and the default
        // count.
        Sender.Tell(new RetainUsedFontsResponse { UpdatedCount = response.UpdatedCount });
    }

    private async Task HandleReleaseAllFontsForGivenIdMessage(ReleaseAllFontsForGivenId message)
    {
        var response = await _crudDbActorRef.Ask<ReleaseAllFontsForGivenIdDbResponse>(new ReleaseAllFontsForGivenIdMessage(message.RetainerId));
        if (response.Exception != null)
        {
            Sender.Tell(new ReleaseAllFontsForGivenIdResponse() { Exception = response.Exception });
            return;
        }
        Sender.Tell(new ReleaseAllFontsForGivenIdResponse() { UpdatedCount = response.UpdatedCount });
    }

    private async Task HandleDeleteUnusedFontsMessage(DeleteUnusedFonts message)
    {
        // The message's day count and md5 filter go straight to the paging loop; any partial
        // deleted count is reported together with an exception.
        var (deletedCount, exception) = await DeleteUnusedFontCacheRecordsAsync(message.DaysCount, message.FontMd5s);
        Sender.Tell(new DeleteFontResponse(deletedCount, exception));
    }

    private async Task HandleDeleteUnused3pfFontsMessage(DeleteUnused3PfFontsMessage message)
    {
        var response3Pf = await _crudDbActorRef.Ask<Get3PfFontMetaDataResponse>(
            new Get3PfFontMetaDataMessage());
        
        if (response3Pf.Exception != null)
        {
            Sender.Tell(new DeleteUnused3PfFontsResponse(response3Pf.Exception));
            return;
        }
        var fontMetaDataList = response3Pf.FontMetaDataList;
        // With no 3pf metadata, the reply is zero deleted and no unused-record query is sent.
        if (fontMetaDataList.Count == 0)
        {
            _log.Info("No 3pf fonts found in database");
            Sender.Tell(new DeleteUnused3PfFontsResponse { DeletedCount = 0 });
            return;
        }

        // Extract unique md5s from 3pf font metadata
        var md5List = new List<string>();
        // Distinct removes repeated md5s; for example, metadata rows with md5s A, A, B give the
        // filter [A, B].
        md5List.AddRange(fontMetaDataList.Select(m => m.FontMd5).Distinct());
        
        // Delete unused font cache records for 3pf fonts
        var (deletedCount, exception) = await DeleteUnusedFontCacheRecordsAsync(0, md5List);
        
        // The loop ran with day count 0, so the age passed to the query is zero. On error the
        // count of rows already deleted is dropped, and only the exception is returned.
        if (exception != null)
        {
            Sender.Tell(new DeleteUnused3PfFontsResponse(exception));
            return;
        }
        
        _log.Info("Completed 3pf cleanup: {Count} fonts deleted", deletedCount);
        Sender.Tell(new DeleteUnused3PfFontsResponse { DeletedCount = deletedCount });
    }

    /// <summary>
    /// Keeps requesting pages until a page is empty, the response says there is no next page, or
    /// the query fails. Deleted rows leave the unused set, so the offset moves forward only by the
    /// rows that stayed. For example, a page of 100 with 97 deleted and 3 kept moves the offset up
    /// by 3.
    /// </summary>
    private async Task<(int deletedCount, Exception? exception)> DeleteUnusedFontCacheRecordsAsync(int daysCount, IList<string>? md5s = null)
    {
        var offset = 0;
        var deletedCount = 0;

        while (true)
        {
            var unusedDbRecords = await _crudDbActorRef.Ask<GetUnusedFontCacheRecordsResponse>(
                new UnusedFontCacheRecordMessage(offset, UnusedFontsPageSize, daysCount, md5s));
            
            if (unusedDbRecords.Exception != null)
            {
                // Deletions from earlier pages are already committed, so their count is returned
                // together with the error.
                return (deletedCount, unusedDbRecords.Exception);
            }

            // A null list counts as empty and ends the loop.
            var fontCacheRecords = unusedDbRecords.FontCacheRecord ?? new List<FontCacheRecord>();
            if (fontCacheRecords.Count == 0)
            {
                break;
            }
            var (deleted, processed) = await DeleteFontCacheRecordsAsync(fontCacheRecords);
            deletedCount += deleted;
            
            if (!unusedDbRecords.NextPage)
            {
                break;
            }

            // When every record on the page was deleted, the offset goes back to 0 rather than
            // staying where it was.
            offset = processed == 0 ? 0 : offset + processed;
        }

        return (deletedCount, null);
    }

    /// <summary>
    /// Deletes font cache records from the database and attempts to remove associated files.
    /// </summary>
    /// <param name="fontRecords">List of font cache records to delete</param>
    /// <returns>
    /// Returns a tuple where:
    /// - Item1 (deletedCount): Number of font records successfully deleted from database
    /// - Item2 (processedCount): Number of records whose files could not be deleted and that remain in the database
    /// </returns>
    private async Task<(int deletedCount, int processedCount)> DeleteFontCacheRecordsAsync(IList<FontCacheRecord> fontRecords)
    {
        // Files are deleted before database rows, so a file that could not be removed keeps its
        // row and can be tried again on a later run. If the database delete fails, the list is
        // cleared. For example, 10 records with 8 files removed give (8, 2) on success but (0, 10)
        // when the database call fails, even though 8 files are already gone.
        var successfullyDeletedMd5s = new List<string>();
        
        // Try to delete files first
        foreach (var record in fontRecords)
        {
            if (_fileSystemHelper.TryDelete(record.FontPath))
            {
                successfullyDeletedMd5s.Add(record.FontMd5);
            }
            else
            {
                _log.Warning("Failed to delete font file: {Path}", record.FontPath);
            }
        }

        // Delete DB records only for successfully deleted files
        if (successfullyDeletedMd5s.Count > 0)
        {
            // Sent as one batch request carrying every md5 whose file was removed.
            var deleteResponse = await _crudDbActorRef.Ask<DeleteFontCacheRecordResponse>(
                new DeleteFontCacheRecordMessage(successfullyDeletedMd5s));
            if (deleteResponse.Exception != null)
            {
                _log.Warning(deleteResponse.Exception, "Failed to delete {Count} font cache records", successfullyDeletedMd5s.Count);
                successfullyDeletedMd5s.Clear();
            }
        }

        var deleted = successfullyDeletedMd5s.Count;
        // This count is what the paging loop adds to its offset.
        var processed = fontRecords.Count - deleted;
        return (deleted, processed);
    }

    private void HandleUnknownMessage(object message)
    {
        // Unhandled message types are only logged; no reply goes back to the sender.
        _log.Warning("FontStorageWorkerActor Unknown message: {0}", message);
    }
}
