using Quanero.Sharable.Common.DataModal.Analytics;

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.AnalyticsActor;

/// <summary>
/// A Heap analytics event for the analytics actor to complete and batch.
/// </summary>
public class AnalyticsEventRequest
{
    public AnalyticsEventRequest(AnalyticsEvent analyticsEvent)
    {
        AnalyticsEventObj = analyticsEvent;
    }

    public AnalyticsEvent AnalyticsEventObj { get; }
}

/// <summary>
/// An Adobe analytics event for the analytics actor to complete and send.
/// </summary>
public class AdobeAnalyticsEventRequest
{
    public AdobeAnalyticsEventRequest(AdobeAnalyticsEvent adobeAnalyticsEvent)
    {
        AdobeAnalyticsEventObj = adobeAnalyticsEvent;
    }

    public AdobeAnalyticsEvent AdobeAnalyticsEventObj { get; }
}
