/*
 * Provides both ends of the font storage stream. The source pages through a user's font list over
 * GraphQL and emits one batch per page, and the sink folds all batches into a single summary. A
 * mutable FontStorageSourceState is carried through Source.UnfoldAsync, and each call to
 * GenerateNextData either emits a batch together with the updated state or returns None to
 * complete the stream. Errors do not fail the stream directly: each becomes one Failed batch, and
 * the next call ends the stream.
 */
using Akka;
using Akka.Streams.Dsl;
using Akka.Util;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.FontStorage.Contracts.Config;
using Quanero.FontStorage.Contracts.Enums;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;

namespace Quanero.FontStorage.Core;

public class FontStorageFlowSourceSinkProvider: IFontStorageFlowSourceSinkProvider
{
    private readonly ILogger<FontStorageFlowSourceSinkProvider> _logger;
    private readonly IGqlClient _gqlClient;
    private readonly FontStorageFlowConfig _config;

    public FontStorageFlowSourceSinkProvider(
        ILogger<FontStorageFlowSourceSinkProvider> logger, 
        IGqlClient gqlClient, 
        IOptions<FontStorageFlowConfig> config)
    {
        _logger = logger;
        _gqlClient = gqlClient;
        _config = config.Value;
    }

    /// <summary>
    /// Paging starts at page 1 with no blank replies counted and no failure recorded.
    /// </summary>
    public Source<FontStorageProcessingBatch, NotUsed> CreateSourceStream(string userId, CancellationToken cancellationToken = default)
    {
        return Source.UnfoldAsync(
            new FontStorageSourceState()
            {
                UserId =  userId, 
                MsgCount = 0, 
                Page = 1,
                SourceFailed = false
            },
            state => GenerateNextData(state, cancellationToken)
        );
    }

    

    public Sink<FontStorageProcessingBatch, Task<FontStorageStreamSinkDetails>> CreateSink()
    {
        // Each batch overwrites SourceStartTime and adds its item count, so empty batches add
        // nothing. A SourceFailed batch also marks the source as unsuccessful and stores its
        // exception.
        return Sink.Aggregate(
            FontStorageStreamSinkDetails.Empty,
            (FontStorageStreamSinkDetails acc, FontStorageProcessingBatch batch) =>
            {
                acc.SourceStartTime = batch.SourceStartTime;
                acc.ProcessedFontsCount += batch.Items.Count;
                if (batch.Outcome == FontStorageBatchOutcome.SourceFailed)
                {
                    acc.SourceSucceeded = false;
                    acc.SourceException = batch.SourceException;
                    return acc;
                }
                return acc;
            });
    }

    /// <summary>
    /// Returning None completes the source. Returning Some emits the batch and passes the same,
    /// mutated state object to the next call.
    /// </summary>
    private async Task<Option<(FontStorageSourceState, FontStorageProcessingBatch)>> GenerateNextData(
        FontStorageSourceState state,
        CancellationToken cancellationToken)
    {
        try
        {
            // This flag is set only by the catch block below, so the stream ends on the call after
            // a Failed batch is emitted.
            if (state.SourceFailed)
            {
                return Option<(FontStorageSourceState, FontStorageProcessingBatch)>.None;
            }
            
            // Config values below 1 are raised to 1. For example, a MaxUserFontListPages of 0
            // still allows page 1 to be fetched.
            var maxPages = Math.Max(1, _config.MaxUserFontListPages);
            var pageSize = Math.Max(1, _config.PaginationInput.PageSize);

            // The source stops on cancellation, after MaxBlankMsgCountToStopStream consecutive
            // empty pages, or once Page has passed maxPages.
            if (cancellationToken.IsCancellationRequested || state.MsgCount >= _config.MaxBlankMsgCountToStopStream ||
                state.Page > maxPages)
            {
                return Option<(FontStorageSourceState, FontStorageProcessingBatch)>.None;
            }
            
            var result = await _gqlClient.GetUserFontList(new Quanero.GraphQLClient.Contracts.Models.PageInfo()
            {
                PageNumber = state.Page,
                PageSize = pageSize
            }, cancellationToken);
            var returnedPageInfo = result.pageInfo;
            var items = result.variations
                .Select(variation => new FontStorageProcessingItem
                {
                    Variation = variation,
                    UserId = state.UserId,
                });
            
            // A non-empty page resets the blank counter and moves on to the next page number.
            if (items.Any())
            {
                state.MsgCount = 0;
                state.Page++;
                return Option<(FontStorageSourceState, FontStorageProcessingBatch)>.Create((state,
                    FontStorageProcessingBatch.Ok(items, state.StartTime)));
            }

            // An empty page ends the stream at once only when the server reports no next page and
            // a page number beyond maxPages.
            if (!returnedPageInfo.HasNextPage && returnedPageInfo.PageNumber > maxPages)
            {
                return Option<(FontStorageSourceState, FontStorageProcessingBatch)>.None;
            }
            // Otherwise the same page is requested again after the configured wait. With a limit
            // of 3, the call after the third empty reply ends the stream. A cancellation during
            // this delay throws and is handled by the catch block.
            await Task.Delay(_config.TimeToWaitAfterLastBlankMsgMilliseconds, cancellationToken);
            state.MsgCount++;
            return Option<(FontStorageSourceState, FontStorageProcessingBatch)>.Create((state,
                FontStorageProcessingBatch.Ok(Array.Empty<FontStorageProcessingItem>(), state.StartTime))); // Continue with an empty batch
        }
        catch (Exception e)
        {
            // A cancellation during the GraphQL call also lands here, so it yields a Failed batch
            // rather than a plain stop.
            _logger.LogError(e, "Error in GenerateNextData: {ErrorMessage}", e.Message);
            state.SourceFailed = true;
            return Option<(FontStorageSourceState, FontStorageProcessingBatch)>.Create((state, FontStorageProcessingBatch.Failed(e, state.StartTime)));
        }
    }
}
