/*
 * Fieldless message recognized purely by its type when received.
 */
namespace Quanero.Client.Messages.Request
{
    public class RequestRefreshLocalAssetList
    {
        public RequestRefreshLocalAssetList()
        {
            
        }
    }
}
