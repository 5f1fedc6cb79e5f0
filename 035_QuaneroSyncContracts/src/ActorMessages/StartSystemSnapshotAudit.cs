/*
 * A request message with no data; as a record, instances compare equal by value.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record StartSystemSnapshotAudit;
