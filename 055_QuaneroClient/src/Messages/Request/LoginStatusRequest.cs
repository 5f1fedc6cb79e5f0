/*
 * Empty message whose type is the whole request; it has no fields.
 */
namespace Quanero.Client.Messages.Request
{
    public class LoginStatusRequest
    {       
        public LoginStatusRequest()
        {
        }
    }
}
