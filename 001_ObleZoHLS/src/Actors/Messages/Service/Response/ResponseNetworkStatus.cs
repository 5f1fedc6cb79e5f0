/*
 * An immutable message with a single read-only flag, IsPubnubReachable, set at construction.
 */
namespace ObleZo.HLS.Actors.Messages.Service.Response
{
    public class ResponseNetworkStatus
    {
        public bool IsPubnubReachable { get; }
        public ResponseNetworkStatus(bool isPubnubReachable)
        {
            IsPubnubReachable = isPubnubReachable;
        }
    }
}
