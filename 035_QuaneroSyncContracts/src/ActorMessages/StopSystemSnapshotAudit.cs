/*
 * A request message with no members; every instance is equal under record equality.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record StopSystemSnapshotAudit;
