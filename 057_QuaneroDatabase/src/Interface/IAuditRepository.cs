/*
 * Contract for storing a single audit report.
 */
using Quanero.Database.DataModal;

namespace Quanero.Database.Interface
{
    public interface IAuditRepository
    {
        void Insert(AuditReport auditReport);
    }
}
