/*
 * Field-free message; receivers react to its type alone.
 */
namespace Quanero.Client.Messages.Request
{
    public class RefreshAssetListRequest
    {
        public RefreshAssetListRequest()
        {
           
        }
    }
}
