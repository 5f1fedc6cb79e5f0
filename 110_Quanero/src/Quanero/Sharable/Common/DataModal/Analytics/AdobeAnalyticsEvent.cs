/*
 * An Adobe-specific analytics event that adds an event type and an Adobe property payload to the
 * shared identity, timestamp and event name.
 */
using Quanero.Sharable.Common.DataModal.Analytics.Adobe;

namespace Quanero.Sharable.Common.DataModal.Analytics;

public class AdobeAnalyticsEvent : BaseAnalyticsEvent
{
    public string EventType { get; set; }
    public AdobeAnalyticsProperties Properties { get; set; }

    public AdobeAnalyticsEvent(string identity, AnalyticsEventName analyticsEventName, string eventType,
        AdobeAnalyticsProperties analyticsProperties)
    {
        Identity = identity;
        // The event string is the enum member's name.
        Event = analyticsEventName.ToString();
        EventType = eventType;
        Properties = analyticsProperties;
    }
}
