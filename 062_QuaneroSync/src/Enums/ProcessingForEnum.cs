/*
 * Names the purpose an asset is processed for; UNSYNCED decides which downloaded files are deleted
 * after deactivation.
 */
namespace Quanero.Sync.Enums;

public enum ProcessingForEnum
{
    SYNCED,
    UNSYNCED,
    ACTIVATE,
    DEACTIVATE,
    RETRY_SYNC
}
