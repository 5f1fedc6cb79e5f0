/*
 * Accepts one or many audit events asynchronously, each call returning a bool result.
 */
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Contracts.Interfaces;

public interface IAuditTrackingService
{
    Task<bool> TrackAuditEvent(AuditEvent auditEvent);
    Task<bool> TrackAuditEvents(IEnumerable<AuditEvent> auditEvents);
}
