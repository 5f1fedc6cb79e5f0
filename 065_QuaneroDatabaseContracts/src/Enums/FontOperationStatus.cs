/*
 * Result status of a font operation, with None as the zero default.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontOperationStatus
{
    None,
    Failed,
    Success,
    Planned,
    RegistrationInProgress,
    RegistrationSucceeded,
    Succeeded,
}
