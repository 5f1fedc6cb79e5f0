/*
 * A request message with no data; as a record, any two instances compare equal.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed record GetServerSyncStreamStatus;
}
