/*
 * Work behind the pipeline stages: signed URL lookup and database updates act on whole batches,
 * while a download handles one item at a time and honours cancellation.
 */
using Quanero.FontDownload.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Interfaces;

public interface IFontDownloadFlowsHelper
{
    Task<IEnumerable<FontDownloadProcessingItem>> FetchSignedUrls(IEnumerable<FontDownloadProcessingItem> items);
    Task<FontDownloadProcessingItem> PerformDownload(FontDownloadProcessingItem item, CancellationToken cancellationToken);
    Task<IEnumerable<FontDownloadProcessingItem>> UpdateDatabaseBatchAsync(IEnumerable<FontDownloadProcessingItem> items);
}
