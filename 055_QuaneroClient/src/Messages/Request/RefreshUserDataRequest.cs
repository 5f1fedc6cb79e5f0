/*
 * Holds nothing; sending an instance is the entire request.
 */
namespace Quanero.Client.Messages.Request
{
    public class RefreshUserDataRequest
    {
        public RefreshUserDataRequest()
        {
        }
    }
}
