/*
 * Carries a SyncRequestType that is set in the constructor and cannot change afterwards.
 */
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.ActorMessages;

public class DispatchSyncRequest
{
    public DispatchSyncRequest(SyncRequestType type)
    {
        RequestType = type;
    }

    public SyncRequestType RequestType { get; }
}
