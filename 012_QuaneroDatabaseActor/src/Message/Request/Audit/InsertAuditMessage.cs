/*
 * Audit request; the supervisor routes this type alone to its audit child instead of the CRUD
 * child.
 */
using Quanero.Database.DataModal;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message.Request.Audit
{
    public class InsertAuditMessage
    {

        public InsertAuditMessage(AuditReport auditReport)
        {
            Report = auditReport;
        }

        public AuditReport Report { get; }
    }
}
