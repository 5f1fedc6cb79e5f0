/*
 * Outcome of a processing batch: normal, or the source failed.
 */
namespace Quanero.FontStorage.Contracts.Enums;

public enum FontStorageBatchOutcome
{
    Ok,
    SourceFailed
}
