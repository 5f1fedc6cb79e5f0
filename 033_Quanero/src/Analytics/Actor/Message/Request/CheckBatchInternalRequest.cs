/*
 * Empty marker message that the worker's timer sends to trigger flushes.
 */
namespace Quanero.Analytics.Actor.Message.Request
{
    public class CheckBatchInternalRequest
    {
        public CheckBatchInternalRequest()
        {
        }
    }
}
