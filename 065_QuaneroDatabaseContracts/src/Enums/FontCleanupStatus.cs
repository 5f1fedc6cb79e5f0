/*
 * Progress of a font cleanup, with NotStarted as the zero default.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontCleanupStatus
{
    NotStarted,
    Initiated,
    InProgress,
    Completed,
    Preparing,
}
