/*
 * User section of TelveVia. Every property is a required string, so booleans and counts arrive
 * already converted to text by CreateUserInfo.
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe.Models;

public sealed class UserInfo
{
    [JsonPropertyName("anonymisedID")]
    public required string AnonymisedID { get; init; }

    [JsonPropertyName("ecid")]
    public required string Ecid { get; init; }

    [JsonPropertyName("globalCustId")]
    public required string GlobalCustId { get; init; }

    /// <summary>
    /// GlobalUserId is serialized under the JSON name "profileId", so renaming the property leaves
    /// the wire field unchanged.
    /// </summary>
    [JsonPropertyName("profileId")]
    public required string GlobalUserId { get; init; }

    [JsonPropertyName("uniqueUserId")]
    public required string UniqueUserId { get; init; }

    [JsonPropertyName("userRole")]
    public required string UserRole { get; init; }

    [JsonPropertyName("userOnTrial")]
    public required string UserOnTrial { get; init; }

    [JsonPropertyName("hasMultipleOrganization")]
    public required string HasMultipleOrganization { get; init; }
    
    [JsonPropertyName("associatedOrgCnt")]
    public required string AssociatedOrgCnt { get; init; }

    [JsonPropertyName("oAuthId")]
    public required string OAuthId { get; init; }

    /// <summary>
    /// Holds either "Logged-in" or "Guest", depending on whether GlobalUserId was non-empty.
    /// </summary>
    [JsonPropertyName("userStatus")]
    public required string UserStatus { get; init; }

    [JsonPropertyName("sourcePlatform")]
    public required string SourcePlatform { get; init; }
}
