/*
 * A request message with no data; record equality makes every instance equal.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record GetSyncSnapshot;
