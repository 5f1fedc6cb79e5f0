/*
 * Classifies fonts on macOS. The provider is chosen from the source and path: Remote is Cloud, a
 * /System prefix is System, an Adobe path is Adobe, and anything else is Local. The lock reason
 * follows from that provider plus configuration. The registration method depends on whether the
 * path lies under the local or system fonts folder, and scope maps from a numeric code.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Enums;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.InstalledFonts.Contracts.Configuration;
using Quanero.InstalledFonts.Contracts.Interfaces;

namespace Quanero.InstalledFonts;

/// <summary>
/// macOS implementation of <see cref="IInstalledFontsServiceHelper"/>.
/// </summary>
public sealed class MacInstalledFontsServiceHelper
    (IFontFolderRegistrationMethod fontFolderRegistrationMethod, IOptions<InstalledFontsConfig> config) 
    : IInstalledFontsServiceHelper
{
    private IFontFolderRegistrationMethod _fontFolderRegistrationMethod = fontFolderRegistrationMethod;
    private readonly InstalledFontsConfig _config = config.Value;

    /// <inheritdoc />
    public Dictionary<string, string> BuildRegistrationHandleLookup()
    {
        // No handles are collected here, so callers get a new empty dictionary and every lookup in
        // it misses.
        return [];
    }

    /// <inheritdoc />
    public FontActivationLockReason GetFontActivationLockReason(FontSource source, string fontPath, string? registrationHandle)
    {
        var provider = GetFontProvider(source, fontPath);
        
        // System fonts always lock, Adobe fonts lock only when TreatAdobeFontsAsLocked is set, and
        // Local or Cloud fonts never lock. The registrationHandle argument is ignored.
        return provider switch {
            FontProvider.System => FontActivationLockReason.SystemFont,
            FontProvider.Adobe => _config.TreatAdobeFontsAsLocked ? FontActivationLockReason.AdobeFont : FontActivationLockReason.None,
            _ => FontActivationLockReason.None
        };
    }

    /// <inheritdoc />
    public FontRegistrationMethod GetRegistrationMethod(string fontPath, string? registrationHandle)
    {
        var localFontsFolder = _fontFolderRegistrationMethod.GetFontsFolderPath(FontRegistrationFolder.LocalFonts);
        // The prefix test is skipped when the folder path is null or empty; an empty prefix would
        // otherwise match every path.
        if (!string.IsNullOrEmpty(localFontsFolder) && fontPath.StartsWith(localFontsFolder, System.StringComparison.OrdinalIgnoreCase))
            return FontRegistrationMethod.FileSystem;

        var systemFontsFolder = _fontFolderRegistrationMethod.GetFontsFolderPath(FontRegistrationFolder.SystemFonts);
        if (!string.IsNullOrEmpty(systemFontsFolder) && fontPath.StartsWith(systemFontsFolder, System.StringComparison.OrdinalIgnoreCase))
            return FontRegistrationMethod.FileSystem;

        // Paths outside both folders get Unknown; registrationHandle plays no part in the result.
        return FontRegistrationMethod.Unknown;
    }

    /// <inheritdoc />
    public FontActivationScope GetActivationScope(int scope, string? registrationHandle)
    {
        // Scope values: 2=Persistent, 3=Session, anything else=Process
        return scope switch
        {
            2 => FontActivationScope.Persistent,
            3 => FontActivationScope.Session,
            _ => FontActivationScope.Process
        };
    }

    /// <inheritdoc />
    public FontProvider GetFontProvider(FontSource source, string fontPath)
    {
        // Check order matters. A Remote source is Cloud whatever its path, and the /System test
        // runs before the Adobe test, so an Adobe-looking path under /System is still classed as
        // System.
        if (source == FontSource.Remote)
            return FontProvider.Cloud;

        if (fontPath.StartsWith("/System", System.StringComparison.OrdinalIgnoreCase))
            return FontProvider.System;

        if (InstalledFontPathMetadata.IsAdobeFontPath(fontPath))
            return FontProvider.Adobe;

        return FontProvider.Local;
    }
    
}
