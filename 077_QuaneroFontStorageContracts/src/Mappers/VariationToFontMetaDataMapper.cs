/*
 * Converts Variation objects into unified FontMetaData records, singly or as a sequence. Null
 * strings become empty, a null glyph count becomes zero and null flags become false, while Source
 * is always Activated and LastUpdated is stamped with the current UTC time at mapping.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.FontStorage.Contracts.Mappers;

public static class VariationToFontMetaDataMapper
{
    public static FontMetaData? MapVariationToFontMetaData(Variation variation)
    {
        // A null variation maps to null; the collection method below filters these out.
        if (variation == null)
            return null;

        // Starts from the variation's own unavailable flag.
        var unavailable = variation.IsUnavailable;
        // A 3pf variation with at least one access entry is treated as available: Is3pf true,
        // IsUnavailable true and one access gives false; a 3pf variation with null or empty
        // accesses keeps its own flag.
        if (variation.Is3pf && variation.Accesses != null && variation.Accesses.Count > 0)
        {
            unavailable = false;
        }
            
        // Private means custom with a non-null GlobalCustomerId; the == true comparisons make a
        // null IsCustom count as false. FontMd5, VariationIdentifier, VersionSequence and
        // ExpiryDate pass through without defaults.
        return new FontMetaData(
            FontSenseId: variation.FontSenseId ?? string.Empty,
            FontId: variation.Id ?? string.Empty,
            FontMd5: variation.Md5,
            FamilyId: variation.FamilyId ?? string.Empty,
            FontName: variation.Name ?? string.Empty,
            PsName: variation.PsName ?? string.Empty,
            FamilyName: variation.FamilyName ?? string.Empty,
            FontStyle: variation.Style ?? string.Empty,
            FontWeight: variation.Weight ?? string.Empty,
            FontWidth: variation.Stretch ?? string.Empty,
            FontFormat: variation.Format ?? string.Empty,
            Source: FontSource.Activated,
            LastUpdated: DateTime.UtcNow,
            IsPrivateFont: variation.GlobalCustomerId != null && variation.IsCustom == true,
            IsCustomFont: variation.IsCustom == true,
            StyleId: variation.StyleId ?? string.Empty,
            Version: variation.Version ?? string.Empty,
            ExpiryDate: variation.ExpiryDate,
            StyleDisplayName: variation.FontName ?? string.Empty,
            Foundry: variation.Foundry ?? string.Empty,
            IsUnavailable: unavailable,
            Accesses: variation.Accesses ?? new List<string>(),
            IsAccessRequested: variation.IsAccessRequested ?? false,
            Is3pf: variation.Is3pf,
            PimId: variation.PimId ?? string.Empty,
            GlyphCount: variation.GlyphCount ?? 0,
            MaterialNumber: variation.MaterialNumber ?? string.Empty,
            Channel: variation.Channel ?? string.Empty,
            ActivationState: variation.ActivationState ?? string.Empty,
            TypographicSubFamilyName: variation.TypographicSubFamilyName ?? string.Empty,
            TypographyFamilyName: variation.TypographyFamilyName ?? string.Empty,
            VariationIdentifier: variation.VariationIdentifier,
            VersionSequence: variation.VersionSequence,
            Variety: variation.Variety ?? string.Empty,
            UpgradeNote: variation.UpgradeNote ?? string.Empty,
            IsVariable: variation.IsVariable
        );
    }

    /// <summary>
    /// Maps lazily in input order and drops null inputs; the Cast only changes the element type
    /// from nullable.
    /// </summary>
    public static IEnumerable<FontMetaData> MapVariationsToFontMetaDataCollection(IEnumerable<Variation> variations)
    {
        return variations
            .Select(MapVariationToFontMetaData)
            .Where(metadata => metadata != null)
            .Cast<FontMetaData>();
    }
}
