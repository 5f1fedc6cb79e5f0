/*
 * Parameterless, fieldless message distinguished only by its type.
 */
namespace Quanero.Client.Messages.Request
{
    public class RequestHealthStatus
    {
        public RequestHealthStatus()
        {
            
        }
    }
}
