/*
 * Wraps an array of host and plugin id pairs, stored as given without copying.
 */
namespace Quanero.Client.Messages.Request
{
   
    public class FetchPluginStatusRequest
    {
        public PluginInfo[] RequestDetails { get; }
        public FetchPluginStatusRequest(PluginInfo[] requestDetails)
        {
            RequestDetails = requestDetails;
        }
    }
   
}
