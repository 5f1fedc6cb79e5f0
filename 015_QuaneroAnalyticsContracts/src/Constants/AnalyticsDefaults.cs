namespace Quanero.Analytics.Contracts.Constants;

/// <summary>
/// Default field values used when a necessary context field is absent.
/// </summary>
public static class AnalyticsDefaults
{
    /// <summary>Fallback anonymous user identifier.</summary>
    public const string AnonymousGuid = "anonymousUserGuid";

    /// <summary>
    /// Fallbacks for the remaining context fields. A missing count is reported as zero and trial
    /// status as false.
    /// </summary>
    public const string AnonymousCustomerId = "";
    public const string AnonymousUniqueUserId = "";
    public const string AnonymousOrganization = "";
    public const string DefaultUserRole = "";
    public const string DefaultOAuthId = "";
    public const bool DefaultIsTrialUser = false;
    public const int DefaultAssociatedOrganizationsCount = 0;
}
