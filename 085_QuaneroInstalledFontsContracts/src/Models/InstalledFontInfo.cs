/*
 * Holds one installed font's metadata and activation state as an immutable object. Every property
 * is init-only, and the ones marked required must be set in the object initializer, or the
 * creating code will not compile. The enum-typed properties come from the imported enums
 * namespace.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.InstalledFonts.Contracts.Models;

/// <summary>
///     Full installed-font metadata / state projection returned to upstream consumers.
/// </summary>
public class InstalledFontInfo
{
    public required string FontName { get; init; }

    public required string FamilyName { get; init; }

    public required string FontMd5 { get; init; }

    public required FontActivationState State { get; init; }

    public required int StyleIndex { get; init; }

    public required string FontId { get; init; }

    public required string PsName { get; init; }

    public required string FontStyle { get; init; }

    public required string Width { get; init; }

    public required string Weight { get; init; }

    public required string Format { get; init; }

    public required string FamilyId { get; init; }

    public required FontActivationScope Scope { get; init; }

    public required bool IsRemote { get; init; }

    public required string FontPath { get; init; }

    public required string Languages { get; init; }

    public required string RegistrationHandle { get; init; }

    public required FontRegistrationMethod RegistrationMethod { get; init; }

    /// <summary>
    /// This is not required, so when it is left unset it holds the enum's default, zero value.
    /// </summary>
    public FontActivationLockReason LockReason { get; init; }

    public required FontSource Source { get; init; }

    public required FontProvider Provider { get; init; }

    public bool IsCollectionFont { get; init; }

    public required DateTime LastUserActionTime { get; init; }

    /// <summary>
    /// The metadata from here down is optional: strings default to empty rather than null,
    /// GlyphCount defaults to 0 and IsVariable to false.
    /// </summary>
    public string Copyright { get; init; } = string.Empty;

    public string Manufacturer { get; init; } = string.Empty;

    public string Designer { get; init; } = string.Empty;

    public string Version { get; init; } = string.Empty;

    public int GlyphCount { get; init; }

    public bool IsVariable { get; init; }
}
