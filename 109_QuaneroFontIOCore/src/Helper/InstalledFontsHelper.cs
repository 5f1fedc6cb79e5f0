/*
 * Turns the core font listing's JSON into response items and works out which fonts need saving and
 * which stored fonts are gone. ParseInstalledFontsApiResult deserializes the list, keeps the fonts
 * that NeedDBUpdate flags and maps them with MapMetadataInfo. It also compares the stored paths
 * with the listed ones. Stored items are matched by the Uri LocalPath of each font's path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Quanero.FontIO.Core.Model;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;
using Serilog;

namespace Quanero.FontIO.Core.Helper;

public static class InstalledFontsHelper
{
    public static FetchInstalledFontsResponseItem MapMetadataInfo(this LocalFontMetadata fontMetadata,
        IHashCalculator hashCalculator)
    {
        var uri = new Uri(fontMetadata.Path).LocalPath;
        return new FetchInstalledFontsResponseItem(
            hashCalculator.ComputeHash(uri + "_" + fontMetadata.PsName),
            fontMetadata.PsName, uri,
            fontMetadata.FamilyName, fontMetadata.FontName, fontMetadata.Languages,
            fontMetadata.Style,
            fontMetadata.StyleIndex, fontMetadata.Width,
            fontMetadata.Weight,
            fontMetadata.FontFormat,
            fontMetadata.Source,
            hashCalculator.ComputeHash(fontMetadata.FamilyId), string.Empty, fontMetadata.State);
    }

    /// <summary>
    /// A font needs updating when there is no stored list, when no stored item has the same
    /// normalised path, or when the stored State differs from the listed one.
    /// </summary>
    public static bool NeedDBUpdate(IList<ExistingFontsItem> existingFonts, LocalFontMetadata fontMetadata)
    {
        if (existingFonts == null)
        {
            return true;
        }

        var existing = FetchExistingItemsByPath(existingFonts, new Uri(fontMetadata.Path).LocalPath);

        if (existing == null)
        {
            return true;
        }

        if (existing.State != fontMetadata.State)
        {
            return true;
        }

        return false;
    }

    public static FetchInstalledFontsInfoResponse ParseInstalledFontsApiResult(
        InstalledFontsApiResult installedFontDetails, IList<ExistingFontsItem> existingFonts,
        IHashCalculator hashCalculator, Func<LocalFontMetadata, string> GetFontPath)
    {
        // A reported error or empty output is logged together with the error and gives an empty
        // response.
        if (string.IsNullOrEmpty(installedFontDetails.InstalledFonts) || installedFontDetails.Error != null)
        {
            Log.Error(installedFontDetails.Error, "[FontManagerMac:GetInstalledFonts] Exception while getting installed fonts");
            return new FetchInstalledFontsInfoResponse(ImmutableList<string>.Empty,
                ImmutableList<FetchInstalledFontsResponseItem>.Empty, isEmptyFonts: false);
        }

        var fonts = JsonConvert.DeserializeObject<List<LocalFontMetadata>>(installedFontDetails.InstalledFonts);
        if (fonts == null || (fonts != null && !fonts.Any()))
        {
            return new FetchInstalledFontsInfoResponse(ImmutableList<string>.Empty,
                ImmutableList<FetchInstalledFontsResponseItem>.Empty, isEmptyFonts: false);
        }

        var filteredFonts = fonts
            .Where(font => font != null && NeedDBUpdate(existingFonts, font)).ToList();
        var installedFonts = filteredFonts.Select(x => MapMetadataInfo(x, hashCalculator)).ToList();
        // Deleted fonts are stored paths that no longer appear among the listed paths. This
        // compares stored paths with GetFontPath output as given, without Uri normalisation. It
        // gives an empty list when existingFonts is null.
        var deletedFonts = existingFonts?.Select(x => x.FontPath).Except(fonts.Select(GetFontPath)).ToList()
                           ?? new List<string>();

        return new FetchInstalledFontsInfoResponse(deletedFonts,
            installedFonts, isEmptyFonts: false);
    }

    /// <summary>
    /// Returns the first item whose path equals the given one exactly, or null when none matches.
    /// </summary>
    private static ExistingFontsItem? FetchExistingItemsByPath(IList<ExistingFontsItem> existingItem, string path)
    {
        foreach (var item in existingItem)
        {
            if (item.FontPath == path)
            {
                return item;
            }
        }

        return null;
    }
}
