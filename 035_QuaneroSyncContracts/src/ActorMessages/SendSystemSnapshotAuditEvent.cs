/*
 * A record that carries only the Requestor string and is compared by value.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record SendSystemSnapshotAuditEvent(string Requestor);
