/*
 * An empty class used as a reply; unlike the record messages, its instances compare by reference.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public class StopSyncResponse
{
}
