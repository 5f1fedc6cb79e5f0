/*
 * Turns a set of processed download items into a read-only list of audit events.
 */
using Quanero.Audit.Contracts.Models;
using Quanero.FontDownload.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Interfaces;

public interface IFontDownloadAuditEventHelper
{
    IReadOnlyList<AuditEvent> BuildEvents(IEnumerable<FontDownloadProcessingItem> items);
}
