using System;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

// ====================================================================
// Similar Fonts API Message Contracts (ZeroMqRequestHandlersActor)
// ====================================================================

/// <summary>
/// Fire-and-forget request from ZeroMqServerActor to ZeroMqRequestHandlersActor.
/// The handlers actor calls DocumentFontsDataProvider (cache-aware), enriches with ZeroMQ metadata,
/// and replies to ZeroMqServerActor via Context.Parent.
/// </summary>
public sealed record FetchSimilarFontsRequest(
    string Md5,
    string SenderId,
    TimeSpan Timeout,
    string CorrelationId);

/// <summary>
/// Response from ZeroMqRequestHandlersActor containing the similar fonts result with ZeroMQ metadata.
/// </summary>
public sealed record FetchSimilarFontsResponse(
    string CorrelationId,
    SimilarFontsResultItem Result);

// ====================================================================
// GetAnalyticsContextSnapshotRequest/Response (ZeroMqRequestHandlersActor)
// ====================================================================

/// <summary>
/// ZeroMQ request for GetAnalyticsContextSnapshotRequest
/// </summary>
public sealed record ZeroMqGetAnalyticsContextSnapshotRequest();

/// <summary>
/// ZeroMQ response for AnalyticsContextSnapshotResponse
/// </summary>
public sealed record ZeroMqGetAnalyticsContextSnapshotResponse
{
    /// <summary>
    /// Whether the UID is present when creating AnalyticsContextUserDetails
    /// </summary>
    public required bool IsLoggedIn { get; init; }

    /// <summary>
    /// Analytics context user details for the authenticated user.
    /// </summary>
    public AnalyticsContextUserDetails UserDetails { get; init; }

    /// <summary>
    /// Analytics context app details for the current app.
    /// </summary>
    public required AnalyticsContextAppDetails AppDetails { get; init; }

    /// <summary>
    /// Analytics context organization details for the authenticated user's organization.
    /// </summary>
    public AnalyticsContextUserOrganization UserOrganization { get; init; }
}

/// <summary>
/// Analytics context user details for the authenticated user
/// </summary>
public sealed record AnalyticsContextUserDetails
{
    /// <summary>
    /// Email address of the authenticated user
    /// </summary>
    public required string Email { get; init; }

    /// <summary>
    /// Kapture/global customer identifier. Shared across all users under the same organization.
    /// </summary>
    public required string GlobalCustomerId { get; init; }

    /// <summary>
    /// Kapture/global user identifier.
    /// This does not change when the user switches organizations.
    /// </summary>
    public required string GlobalUserId { get; init; }

    /// <summary>
    /// Client or organization name associated with the current user.
    /// </summary>
    public required string CompanyName { get; init; }

    /// <summary>
    /// Auth0 user identifier.
    /// </summary>
    public required string Auth0UserId { get; init; }

    /// <summary>
    /// Auth0 tenant/organization identifier (Base62 format).
    /// </summary>
    public required string Auth0OrganizationId { get; init; }

    /// <summary>
    /// Human-readable user name for the authenticated user.
    /// </summary>
    public required string UserName { get; init; }

    /// <summary>
    /// Indicates whether the account is in trial status.
    /// </summary>
    public required bool IsTrialUser { get; init; }

    /// <summary>
    /// Associated organizations count for the user
    /// </summary>
    public required int AssociatedOrganizationsCount { get; init; }

    /// <summary>
    /// Role of the user within the organization
    /// </summary>
    public required string UserRole { get; init; }

    /// <summary>
    /// Current anonymous session/device identifier.
    /// </summary>
    public required string AnonymousSessionId { get; init; }

    /// <summary>
    /// Indicates whether the user belongs to multiple organizations.
    /// </summary>
    public required bool HasMultipleOrganization { get; init; }

    /// <summary>
    /// Source platform of the user.
    /// </summary>
    public required string SourcePlatform { get; init; }

    /// <summary>
    /// Unique user identifier; can be updated after creation.
    /// </summary>
    public required string UniqueUserId { get; set; }
}
