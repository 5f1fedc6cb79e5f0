/*
 * Maps one FontRegistrationBatch to a read-only list of audit events, so a batch can give several
 * events or none.
 */
using Quanero.Audit.Contracts.Models;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontSyncUnsyncAuditEventHelper
{
    IReadOnlyList<AuditEvent> BuildEvents(
        FontRegistrationBatch batch);
}
