/*
 * Maps an AnalyticsEventName to an event type string and to nested dictionaries of integers keyed
 * by two string levels.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe
{
    public interface IAdobeAnalyticsHelper
    {
        IDictionary<string, IDictionary<string, int>> GetEvents(AnalyticsEventName eventName);

        string GetEventType(AnalyticsEventName eventName);
    }
}
