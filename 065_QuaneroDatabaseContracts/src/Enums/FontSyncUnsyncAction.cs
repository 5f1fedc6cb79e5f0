/*
 * Sync or unsync action; Unsync and UnSync are separate values, one and two.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontSyncUnsyncAction
{
    Sync,
    Unsync,
    UnSync,
}
