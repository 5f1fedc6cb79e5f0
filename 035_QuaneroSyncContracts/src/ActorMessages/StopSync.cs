/*
 * A stop message in which PersistTempRecords is false unless the sender explicitly passes true.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public class StopSync
    {
        public StopSync(bool persistTempRecords = false)
        {
            PersistTempRecords = persistTempRecords;
        }
        public bool PersistTempRecords { get; }
    }
}
