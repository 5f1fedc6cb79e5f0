using System.Text.Json.Serialization;

namespace Quanero.Analytics.Contracts.Models;

/// <summary>
/// Analytics User Context - Data Transfer Object
/// Contains user information and properties for analytics tracking
/// </summary>
public class AnalyticsUserContext
{
    /// <summary>
    /// Global User ID (matches backend globalUserId field)
    /// </summary>
    public required string GlobalUserId { get; init; }

    /// <summary>
    /// Global Customer ID (matches backend globalCustomerId field)
    /// This is the primary identifier for analytics user tracking
    /// </summary>
    public required string GlobalCustomerId { get; init; }

    /// <summary>
    /// User's email address (matches backend email field)
    /// </summary>
    public required string UserEmail { get; init; }

    /// <summary>
    /// User's company/organization name (matches backend companyName field)
    /// </summary>
    public required string OrganizationName { get; init; }

    /// <summary>
    /// Trial company status for revenue classification and feature gating.
    /// True if the company is on a trial plan, false otherwise.
    /// </summary>
    public required bool IsTrialCompany { get; init; }

    /// <summary>
    /// Trial player status for revenue classification and feature gating.
    /// True if the user is on a trial plan, false otherwise.
    /// </summary>
    public required bool IsTrialUser { get; init; }

    /// <summary>
    /// Associated organizations associated with the user
    /// </summary>
    public required int AssociatedOrganizationsCount { get; init; }

    /// <summary>
    /// The role of the user within their organization (e.g., admin, member, designer)
    /// </summary>
    public required string UserRole { get; init; }

    /// <summary>
    /// Unique User ID (matches backend uniqueUserId field)
    /// </summary>
    public required string UniqueUserId { get; init; }

    /// <summary>
    /// The oauthid associated with the user (matches backend oauthProviderId field)
    /// </summary>
    public required string? OAuthId { get; init; }

    /// <summary>
    /// Dictionary of user properties for analytics
    /// These will be sent as user properties to concrete analytics providers
    /// </summary>
    public Dictionary<string, string> UserProperties { get; init; } = new();
}
