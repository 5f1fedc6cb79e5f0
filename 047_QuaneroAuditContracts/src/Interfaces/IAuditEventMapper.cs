/*
 * Turns one audit event or a sequence of them into a JSON request-body string, with optional
 * mapping options.
 */
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Contracts.Interfaces;

public interface IAuditEventMapper
{
    string MapToRequestBodyJson(AuditEvent auditEvent, AuditEventMappingOptions? mappingOptions = null);
    string MapToRequestBodyJson(IEnumerable<AuditEvent> auditEvents, AuditEventMappingOptions? mappingOptions = null);
}
