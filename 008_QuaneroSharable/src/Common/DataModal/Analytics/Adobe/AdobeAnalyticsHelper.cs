using System.Collections.Generic;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe
{
    /// <summary>
    /// Adobe names of the older service's analytics events: the event type is the event name in
    /// lower case (the form the newer Adobe mapper uses by default), and the events block counts
    /// that one event once, e.g. SyncStatus gives "syncstatus" and {"syncstatus": {"value": 1}}.
    /// </summary>
    public class AdobeAnalyticsHelper : IAdobeAnalyticsHelper
    {
        public IDictionary<string, IDictionary<string, int>> GetEvents(AnalyticsEventName eventName)
        {
            return new Dictionary<string, IDictionary<string, int>>
            {
                { GetEventType(eventName), new Dictionary<string, int> { { "value", 1 } } }
            };
        }

        public string GetEventType(AnalyticsEventName eventName)
        {
            return eventName.ToString().ToLowerInvariant();
        }
    }
}
