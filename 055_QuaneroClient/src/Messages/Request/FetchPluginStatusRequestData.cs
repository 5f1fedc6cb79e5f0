/*
 * Mutable PluginInfo list kept in a lowercase property named data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Quanero.Client.Messages.Request
{
   
    public class FetchPluginStatusRequestData
    {
        public List<PluginInfo> data { get; set; }
    }
   
}
