/*
 * Builds a runnable stream graph for one download lane; running it materializes a task that yields
 * counts of processed, successful and failed downloads.
 */
using Akka.Streams.Dsl;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Interfaces;

public interface IFontDownloadFlowOrchestrator
{
    IRunnableGraph<Task<FontDownloadStreamSinkDetails>> CreateRunnableGraph(DownloadLane lane, CancellationToken cancellationToken = default);
}
