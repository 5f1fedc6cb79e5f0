/*
 * Empty message whose type alone carries meaning; it holds no data.
 */
namespace Quanero.Client.Messages.Request
{
    public class ExportLocalAssetsList
    {
        public ExportLocalAssetsList()
        {
        }
    }
}
