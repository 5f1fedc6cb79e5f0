namespace Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Contracts.Enums;

// Narrow DB record for an offline-activated font.
// Keyed by MD5. Enforcement reads Md5 and Scope only.
// CreatedAt is set on first mark and never updated — CA-06, CA-07.
public record OfflineFontRecord
{
    public string Md5 { get; init; } = string.Empty;

    public ActivationType Scope { get; init; } = ActivationType.Temporary;

    /// <summary>
    /// The default is taken at construction, and a copy made with 'with' keeps the original
    /// CreatedAt.
    /// </summary>
    public DateTimeOffset CreatedAt { get; init; } = DateTimeOffset.UtcNow;
}
