/*
 * Contract mapping an analytics event name to its event type string and to a two-level
 * string-keyed dictionary of integers.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe
{
    public interface IAdobeAnalyticsHelper
    {
        IDictionary<string, IDictionary<string, int>> GetEvents(AnalyticsEventName eventName);
        string GetEventType(AnalyticsEventName eventName);
        
    }
}
