/*
 * Pairs an app id with a list of analytics events, both captured in private read-only fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics;

public class HeapPayload(string appId, List<AnalyticsEvent> events)
{
    private readonly string appId = appId;
    private readonly List<AnalyticsEvent> events = events;
}
