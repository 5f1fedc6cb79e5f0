/*
 * Groups the Heap and Adobe analytics options under one object. In each class, only the endpoint
 * URL and the IsEnabled flag hold values. Every identifier property throws NotSupportedException
 * on each read, so any read of them, including one by a serializer, throws.
 */
using System;

namespace Quanero.Sharable.Common.DataModal.Configurations.Analytics;

public class HeapAnalyticsConfigOptions
{
    public string AppId => throw new NotSupportedException("Linked away");

    public string Url { get; set; }

    public bool IsEnabled { get; set; }
}

public class AdobeAnalyticsConfigOptions
{
    public string SchemaRefID => throw new NotSupportedException("Linked away");

    public string DataSetID => throw new NotSupportedException("Linked away");

    public string SourceName => throw new NotSupportedException("Linked away");

    public string OrgId => throw new NotSupportedException("Linked away");

    public string RequestUrl { get; set; }

    public bool IsEnabled { get; set; }
}

public class AnalyticsConfigOptions
{
    public HeapAnalyticsConfigOptions Heap { get; set; }

    public AdobeAnalyticsConfigOptions Adobe { get; set; }
}
