/*
 * Assembles the font storage stream for one user. Batches of the user's fonts, taken page by page,
 * pass through metadata lookup, metadata update, vault saving and download queueing, in that
 * order, and then into an aggregating sink. The caller gets a graph that does nothing until it is
 * run.
 */
using Akka.Streams.Dsl;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Models;

namespace Quanero.FontStorage.Core;

public class FontStorageFlowOrchestrator(IFontStorageFlowSourceSinkProvider sourceSinkProvider, IFontStorageFlowsProvider flowProvider): IFontStorageFlowOrchestrator
{
    private readonly IFontStorageFlowSourceSinkProvider _sourceSinkProvider = sourceSinkProvider;
    private readonly IFontStorageFlowsProvider _flowProvider = flowProvider;

    public IRunnableGraph<Task<FontStorageStreamSinkDetails>> CreateRunnableGraph(FontStorageStartProcessingMessage fontStorageStartProcessingMessage, CancellationToken cancellationToken = default)
    {
        // Only the UserId of the start message is used, together with the token that can stop the
        // paging source.
        var source =  _sourceSinkProvider.CreateSourceStream(fontStorageStartProcessingMessage.UserId, cancellationToken);
        var getFontMetaData = _flowProvider.CreateGetFontMetaDataFlow();
        var updateFontMetaData = _flowProvider.CreateUpdateFontMetaDataFlow();
        var updateFontVaultItems = _flowProvider.CreateSaveFontVaultItemsFlow();
        var fontDownload = _flowProvider.CreateFontDownloadFlow();
        var sink = _sourceSinkProvider.CreateSink();
        // Keep.Right makes the sink's task the graph's materialized value, and that task completes
        // with the aggregated details once the source ends.
        return source
            .Via(getFontMetaData)
            .Via(updateFontMetaData)
            .Via(updateFontVaultItems)
            .Via(fontDownload)
            .ToMaterialized(sink, Keep.Right);
    }
}
