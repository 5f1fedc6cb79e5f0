using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe.Models;

public sealed class UserOrganization
{
    [JsonPropertyName("companyName")]
    public required string CompanyName { get; init; }

    /// <summary>
    /// Always set to "true" or "false", lower-cased by the mapper.
    /// </summary>
    [JsonPropertyName("isTrialCompany")]
    public required string IsTrialCompany { get; init; }

    /// <summary>Source org identifier for workspace switch events. Null for all other events.</summary>
    [JsonPropertyName("sourceOrg")]
    public string? SourceOrg { get; init; }

    /// <summary>Target org identifier for workspace switch events. Null for all other events.</summary>
    [JsonPropertyName("targetOrg")]
    public string? TargetOrg { get; init; }

    /// <summary>
    /// This is static and has no JSON attribute, so System.Text.Json never writes it with an
    /// instance.
    /// </summary>
    public static string IsTestCompany => "false";
}
