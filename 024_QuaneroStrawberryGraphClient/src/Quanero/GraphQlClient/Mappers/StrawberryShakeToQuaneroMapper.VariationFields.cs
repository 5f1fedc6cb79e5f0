using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQLClient.Mappers;

/// <summary>
/// Shared mapping helpers from StrawberryShake GraphClient types to QUANERO domain models.
/// </summary>
public static partial class StrawberryShakeToQuaneroMapper
{
    /// <summary>
    /// All fields are nullable, so a value missing from a result stays null instead of becoming a
    /// default.
    /// </summary>
    /// <summary>
    /// Imported variations carry ImportScope in place of the inventory form's family names,
    /// identifier and version sequence.
    /// </summary>
    private readonly record struct ImportedVariationMetadataFields(
        object? GlobalCustomerId,
        string? Channel,
        DateTimeOffset? ExpiryDate,
        object? ImportScope);

    private readonly record struct VariationStatusFields(
        string? ActivationState,
        bool? IsUnavailable);

    /// <summary>
    /// As a record struct, two instances are equal only when all four groups match field by field.
    /// </summary>
    private readonly record struct InventoryDesktopVariationFields(
        DesktopVariationIdentityFields Identity,
        DesktopVariationFormatFields Format,
        InventoryVariationMetadataFields Metadata,
        VariationStatusFields Status);

    /// <summary>
    /// Differs from the inventory form only in its metadata group.
    /// </summary>
    private readonly record struct ImportedDesktopVariationFields(
        DesktopVariationIdentityFields Identity,
        DesktopVariationFormatFields Format,
        ImportedVariationMetadataFields Metadata,
        VariationStatusFields Status);
}
