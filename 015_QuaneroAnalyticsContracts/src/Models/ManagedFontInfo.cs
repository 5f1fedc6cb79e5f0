/*
 * Describes a managed font as an immutable record for System.Text.Json. Every property is
 * optional, and each is bound to the JSON name in its attribute, so renaming a C# property leaves
 * the JSON name unchanged.
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Contracts.Models;

public sealed record ManagedFontInfo
{
    /// <summary>
    /// Null values are still written as JSON null unless the serializer options ignore nulls.
    /// </summary>
    [JsonPropertyName("fontActionLocation")]
    public string? FontActionLocation { get; init; }

    [JsonPropertyName("fontMd5")]
    public string? FontMd5 { get; init; }

    [JsonPropertyName("familyID")]
    public string? FamilyID { get; init; }

    [JsonPropertyName("fontFamily")]
    public string? FontFamily { get; init; }

    [JsonPropertyName("fontFoundary")]
    public string? FontFoundary { get; init; }

    [JsonPropertyName("fontStyleID")]
    public string? FontStyleID { get; init; }

    [JsonPropertyName("fontFileFormat")]
    public string? FontFileFormat { get; init; }

    [JsonPropertyName("fontSource")]
    public string? FontSource { get; init; }

    [JsonPropertyName("deliverySource")]
    public string? DeliverySource { get; init; }

    [JsonPropertyName("activationType")]
    public string? ActivationType { get; init; }

    [JsonPropertyName("deliveryStatus")]
    public string? DeliveryStatus { get; init; }
}
