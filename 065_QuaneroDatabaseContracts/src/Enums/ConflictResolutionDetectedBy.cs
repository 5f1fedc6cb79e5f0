/*
 * Records which mechanism detected a conflict that needed resolving.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ConflictResolutionDetectedBy
{
    Stream,
    ConsistencyLoop,
    Activation,
    ActiveConflictsBackgroundScan,
}
