/*
 * None is 0, which makes it the default; Delta is 1 and Full is 2.
 */
namespace Quanero.Sync.Contracts.Enums;

public enum SyncRequestType
{
    None = 0,
    Delta = 1,
    Full = 2
}
