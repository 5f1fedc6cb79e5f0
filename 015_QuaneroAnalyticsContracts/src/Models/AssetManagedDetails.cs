/*
 * Holds optional details of an asset change as an immutable record whose properties are all
 * nullable and set only at creation.
 */
namespace Quanero.Analytics.Contracts.Models;

public sealed record AssetManagedDetails
{
    public string? AssetModInitiator { get; init; }
    public string? AssetSource { get; init; }
    public string? AssetModTrigger { get; init; }
    public string? AssetType { get; init; }
    /// <summary>
    /// Nullable counts let an absent value differ from zero.
    /// </summary>
    public int? TotalInstalledAssetCount { get; init; }
    public string? AssetSourceBifercation { get; init; }
    public int? ActivatedFontCount { get; init; }
    public int? DeactivatedFontCount { get; init; }
    public string? DeliveryMode { get; init; }
}
