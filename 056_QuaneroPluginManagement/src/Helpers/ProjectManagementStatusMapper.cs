using System.Linq;
using System.Text.Json;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Maps Project Management user profile GraphQL results to ZeroMQ status DTOs.
/// </summary>
public static class ProjectManagementStatusMapper
{
    /// <summary>
    /// A single static instance is reused for every parse. Property matching stays case-sensitive,
    /// so JSON keys must be camelCase: "role", not "Role".
    /// </summary>
    private static readonly JsonSerializerOptions _profileJsonOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
    };

    /// <summary>
    /// Creates a disabled response when customer or profile data is unavailable.
    /// </summary>
    /// <returns>Disabled Project Management status with no permissions.</returns>
    public static ProjectManagementStatusResponse CreateDisabled() => new()
    {
        IsEnabled = false,
        ProfileId = null,
        PermissionIds = null
    };

    /// <summary>
    /// Maps a GraphQL user profile into plugin status and permission ids.
    /// </summary>
    /// <param name="profile">User profile returned by fetch-user-profile.</param>
    /// <returns>Project Management status for ZeroMQ consumers.</returns>
    public static ProjectManagementStatusResponse FromUserProfile(UserProfile profile)
    {
        // A missing role or permission list gives null, not an empty array. PermissionAccessMapper
        // treats null as having no permissions.
        var permissionIds = profile.Role?.Permissions?
            .Select(permission => permission.Id)
            .ToArray();

        // Missing customer settings mean disabled. A Guid.Empty id is sent as a null ProfileId,
        // not as a string of zeros.
        return new ProjectManagementStatusResponse
        {
            IsEnabled = profile.Customer?.Settings?.IsProjectManagementEnabled ?? false,
            ProfileId = profile.Id == Guid.Empty ? null : profile.Id.ToString(),
            PermissionIds = permissionIds
        };
    }

    /// <summary>
    /// Parses mirrored raw user profile JSON from CrudDb into GraphQL user profile DTOs.
    /// </summary>
    /// <param name="rawProfile">Raw GraphQL user profile JSON string.</param>
    /// <param name="profile">Parsed user profile when successful.</param>
    /// <returns>True when parsing succeeded; false otherwise.</returns>
    public static bool TryParseRawProfile(string? rawProfile, out UserProfile? profile)
    {
        profile = null;

        if (string.IsNullOrWhiteSpace(rawProfile))
        {
            return false;
        }

        try
        {
            // The JSON literal null deserializes to null and yields false. Only JsonException is
            // caught; other exceptions propagate.
            profile = JsonSerializer.Deserialize<UserProfile>(rawProfile, _profileJsonOptions);
            return profile is not null;
        }
        catch (JsonException)
        {
            return false;
        }
    }
}
