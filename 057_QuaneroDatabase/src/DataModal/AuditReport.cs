/*
 * Read-only audit entry carrying a type, a message and a status flag.
 */
namespace Quanero.Database.DataModal
{
    public class AuditReport(string type, string message, bool status)
    {
        public string Type { get; } = type;
        public string Message { get; } = message;
        public bool Status { get; } = status;
    }
}
