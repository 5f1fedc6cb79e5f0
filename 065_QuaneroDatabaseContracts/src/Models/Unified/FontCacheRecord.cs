/*
 * Holds one cached font file keyed by its content hash, with creation and last-use times, a use
 * count and its retainers; the two-argument constructor stamps both times with the current UTC
 * time and starts at zero uses.
 */
namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Cached font file with its usage tracking.
/// </summary>
public class FontCacheRecord
{
    public FontCacheRecord(string fontMd5, string fontPath)
        : this(fontMd5, DateTime.UtcNow, DateTime.UtcNow, fontPath)
    { }

    public FontCacheRecord(string fontMd5, DateTime createdAt, DateTime lastUsageTime, string fontPath, int usageCount = 0, IReadOnlyList<string>? retainers = null)
    {
        FontMd5 = fontMd5;
        CreatedAt = createdAt;
        LastUsageTime = lastUsageTime;
        FontPath = fontPath;
        UsageCount = usageCount;
        // A null retainer list becomes an empty array, so Retainers is never null.
        Retainers = retainers ?? Array.Empty<string>();
    }

    public string FontMd5 { get; }
    /// <summary>
    /// Only the two timestamps have setters; the other members are fixed at construction.
    /// </summary>
    public DateTime CreatedAt { get; set; }
    public DateTime LastUsageTime { get; set; }
    public string FontPath { get; }
    public int UsageCount { get; }
    public IReadOnlyList<string> Retainers { get; }
}
