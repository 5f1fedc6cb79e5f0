/*
 * Error codes for audit requests; None is zero, the default for an unset value.
 */
namespace Quanero.Database.Contracts.Enums;

public enum AuditRequestErrorCode
{
    None,
    ApiFailed,
    MaxRetriesExceeded
}
