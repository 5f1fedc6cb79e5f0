/*
 * No data inside; the message type itself is the request.
 */
namespace Quanero.Client.Messages.Request
{
    public class  RequestBuildVersion
    {
        public RequestBuildVersion()
        {
            
        }
    }
}
