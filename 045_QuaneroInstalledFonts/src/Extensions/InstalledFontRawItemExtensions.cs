/*
 * Builds a persistence model by merging two inputs: the raw helper-service item and a separately
 * computed enrichment. Descriptive data such as names, style, metrics, languages and font metadata
 * come from the raw item. Identity, hash, provider, scope, path, lock reason and registration
 * details come from the enrichment.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.Models;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.InstalledFonts.Extensions;

/// <summary>
/// Maps raw helper-service payloads into enriched persistence models.
/// </summary>
public static class InstalledFontRawItemExtensions
{
    public static InstalledFontInfo ToInstalledFontInfo(this InstalledFontRawItem rawItem,InstalledFontInfoEnrichment enrichment)
    {
        // The raw State string is not copied across; it is converted to the activation enum by
        // MapState below.
        return new InstalledFontInfo
        {
            FontName = rawItem.FontName,
            FamilyName = rawItem.FamilyName,
            FontMd5 = enrichment.FontMd5,
            State = MapState(rawItem.State),
            StyleIndex = rawItem.StyleIndex,
            FontId = enrichment.FontId,
            PsName = rawItem.PsName,
            FontStyle = rawItem.Style,
            Width = rawItem.Width,
            Weight = rawItem.Weight,
            Format = rawItem.Type.CoalesceWith(rawItem.FontFormat),
            FamilyId = enrichment.FamilyId,
            Scope = enrichment.Scope,
            IsRemote = enrichment.IsRemote,
            Source = enrichment.Source,
            Provider = enrichment.Provider,
            FontPath = enrichment.FontPath,
            Languages = rawItem.Languages,
            RegistrationHandle = enrichment.RegistrationHandle,
            RegistrationMethod = enrichment.RegistrationMethod,
            LockReason = enrichment.LockReason,
            IsCollectionFont = enrichment.IsCollectionFont,
            LastUserActionTime = enrichment.LastUserActionTime,
            Copyright = rawItem.Copyright,
            Manufacturer = rawItem.Manufacturer,
            Designer = rawItem.Designer,
            Version = rawItem.Version,
            GlyphCount = rawItem.GlyphCount,
            IsVariable = rawItem.IsVariable,
        };
    }

    /// <summary>
    /// Only the text "Active", compared case-insensitively, yields Activated. Any other value,
    /// including null or empty, yields Deactivated. So "ACTIVE" becomes Activated and "Inactive"
    /// becomes Deactivated.
    /// </summary>
    private static FontActivationState MapState(string state)
        => string.Equals(state, "Active", System.StringComparison.OrdinalIgnoreCase)
            ? FontActivationState.Activated
            : FontActivationState.Deactivated;
}
