/*
 * Empty message; its type alone tells the receiver what is asked.
 */
namespace Quanero.Client.Messages.Request
{
    public class RequestMachineId
    {
        public RequestMachineId()
        { }
    }
}
