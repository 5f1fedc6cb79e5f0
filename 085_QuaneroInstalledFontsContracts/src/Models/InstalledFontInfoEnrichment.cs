using Quanero.Database.Contracts.Enums;

namespace Quanero.InstalledFonts.Contracts.Models;

/// <summary>
///     Non-DB-backed font metadata computed during local scan.
///     Attached to the DB resource at the boundary to produce <see cref="InstalledFontInfo"/>.
/// </summary>
public sealed record InstalledFontInfoEnrichment
{
    /// <summary>
    /// Every member is required, so an enrichment cannot be built partially. As a record, two
    /// enrichments are equal when all members match.
    /// </summary>
    public required string FontPath { get; init; }

    public required string FontMd5 { get; init; }

    public required string FontId { get; init; }

    public required bool IsRemote { get; init; }

    public required FontSource Source { get; init; }

    public required FontProvider Provider { get; init; }

    /// <summary>
    /// Required here, so the scan must always supply a lock reason.
    /// </summary>
    public required FontActivationLockReason LockReason { get; init; }

    public required FontRegistrationMethod RegistrationMethod { get; init; }

    public required FontActivationScope Scope { get; init; }

    public required string RegistrationHandle { get; init; }

    public required bool IsCollectionFont { get; init; }

    public required DateTime LastUserActionTime { get; init; }

    public required string FamilyId { get; init; }
}
