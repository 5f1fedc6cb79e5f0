/*
 * Carries no fields; sending an instance is the entire request.
 */
namespace Quanero.Client.Messages.Request
{
    public class RequestNetworkStatus
    {
        public RequestNetworkStatus()
        {
            
        }
    }
}
