/*
 * Converts an installed font's metadata record into the unified FontMetaData shape. Fields the
 * installed record carries are copied across; the rest get fixed values: empty strings for ids and
 * catalog fields, false for the private, custom, unavailable and 3pf flags, a null expiry and zero
 * glyphs.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.FontStorage.Contracts.Mappers;

public static class InstalledFontsMetaDataToFontMetaDataMapper
{
    public static FontMetaData MapToFontMetaData(InstalledFontsMetaData installed)
    {
        // StyleDisplayName repeats FontName and Foundry is taken from Manufacturer; parameters
        // named only in the variation mapper, such as Accesses, take the constructor's defaults.
        return new FontMetaData(
            FontSenseId: string.Empty,                         // no FontSense ID for installed files
            FontId: installed.FontId,
            FontMd5: installed.FontMd5,
            FamilyId: installed.FamilyId,
            FontName: installed.FontName,
            PsName: installed.PsName,
            FamilyName: installed.FamilyName,
            FontStyle: installed.FontStyle,                       // Font Style → Style
            FontWeight: installed.Weight,
            FontWidth: installed.Width,
            FontFormat: installed.Format,
            Source: installed.Source,
            LastUpdated: installed.LastUpdated,
            IsPrivateFont: false,
            IsCustomFont: false,                        // unknown for installed
            StyleId: string.Empty,
            Version: installed.Version,
            ExpiryDate: null,
            StyleDisplayName: installed.FontName,
            Foundry: installed.Manufacturer,
            IsUnavailable: false,
            Is3pf: false,
            PimId: string.Empty,
            GlyphCount: 0,                                    // default
            MaterialNumber: string.Empty,
            Channel: string.Empty,
            ActivationState: string.Empty,
            TypographicSubFamilyName: string.Empty,
            TypographyFamilyName: string.Empty,
            IsVariable:  installed.IsVariable
            );
    }
}
