/*
 * Realm-stored audit entry built from an AuditReport, copying its type, message and status, then
 * stamping a new GUID key and the local time with offset.
 */
using Quanero.Database.DataModal;
using Realms;
using System;


namespace Quanero.Database.RealmModel
{
    public partial class RealmAuditReport : IRealmObject
    {
        [PrimaryKey]
        public string? Id { get; set; }
        public string Type { get; set; }
        public bool Status { get; set; }
        public DateTimeOffset TimeStampOffSet { get; set; }
        public string Message { get; set; }

        public RealmAuditReport(AuditReport report)
        {
            Type = report.Type;
            Message = report.Message;
            Status = report.Status;
            // Each construction gets a distinct key, even when built from the same report.
            Id = Guid.NewGuid().ToString();
            TimeStampOffSet = DateTimeOffset.Now;
        }
    }
}
