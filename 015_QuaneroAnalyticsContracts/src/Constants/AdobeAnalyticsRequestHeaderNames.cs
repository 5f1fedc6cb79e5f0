namespace Quanero.Analytics.Contracts.Constants;

/// <summary>
/// HTTP header and request field names used when posting analytics to the Adobe Experience Platform (XDM) endpoint.
/// </summary>
public static class AdobeAnalyticsRequestHeaderNames
{
    /// <summary>IMS organization ID header sent with AEP analytics requests.</summary>
    public const string ImsOrgId = "x-gw-ims-org-id";

    /// <summary>Dataset identifier.</summary>
    public const string DatasetId = "datasetId";

    /// <summary>Flow identifier.</summary>
    public const string FlowId = "flowId";
}
