/*
 * A reply whose Exception is null when the constructor gets no argument, and otherwise is the
 * supplied exception.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public class StartSyncResponse
    {
        public StartSyncResponse(Exception? exception = null)
        {
            Exception = exception;
        }
        public Exception? Exception { get; }
    }
}
