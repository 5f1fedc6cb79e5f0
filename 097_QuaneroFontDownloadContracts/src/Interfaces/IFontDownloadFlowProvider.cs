/*
 * Supplies the stages of the font download pipeline: fetching URLs, downloading, updating the
 * database and the font cache, sending notifications, analytics and logging. Every stage takes a
 * batch of processing items and emits a batch, so the code that builds the graph can chain the
 * stages with Via in whatever order it needs.
 */
using Akka;
using Akka.Actor;
using Akka.Streams.Dsl;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontDownload.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Interfaces;

public interface IFontDownloadFlowProvider
{
    /// <summary>
    /// Same batch-in, batch-out shape as the other six stages, which is what lets any of them be
    /// joined directly.
    /// </summary>
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateFetchUrlsFlow();
    /// <summary>
    /// This is the only stage that takes a cancellation token, so it is the only one through which
    /// cancellation can reach its work.
    /// </summary>
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateDownloadFlow(CancellationToken cancellationToken);
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateDatabaseUpdateFlow();
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateFontCacheUpdateFlow();
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateFontDownloadNotificationsFlow();
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateAnalyticsFlow();
    Flow<IEnumerable<FontDownloadProcessingItem>, IEnumerable<FontDownloadProcessingItem>, NotUsed> CreateLoggingFlow();
} 
