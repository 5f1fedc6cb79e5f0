using Newtonsoft.Json;

namespace Quanero.GraphQLClient.Contracts.Models;

/// <summary>
/// One font variation as the rest of the service sees it, mapped from the GraphQL metadata.
/// </summary>
public class Variation
{
    public Variation()
    {
    }

    /// <summary>
    /// Null becomes empty, so Md5 is never null through this constructor.
    /// </summary>
    public Variation(string? md5)
    {
        Md5 = md5 ?? string.Empty;
    }

    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Md5 { get; set; } = string.Empty;
    public string? PsName { get; set; }
    public string FontSenseId { get; set; } = string.Empty;
    public string? Format { get; set; }
    public bool IsCustom { get; set; }
    public string GlobalCustomerId { get; set; } = string.Empty;
    public string? Version { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public bool IsUnavailable { get; set; }
    public string? PimId { get; set; }
    public int? GlyphCount { get; set; }
    public string? Variety { get; set; }
    public string? UpgradeNote { get; set; }
    public string? MaterialNumber { get; set; }
    public string? Channel { get; set; }
    public string? TypographicSubFamilyName { get; set; }
    public string? TypographyFamilyName { get; set; }
    public string? ActivationState { get; set; }
    public string? VariationIdentifier { get; set; }
    public int? VersionSequence { get; set; }
    public string FamilyId { get; set; } = string.Empty;
    public string? FontName { get; set; }
    public string? StyleName { get; set; }
    public string StyleId { get; set; } = string.Empty;
    public string? FamilyName { get; set; }
    public string? Foundry { get; set; }
    public string? Style { get; set; }
    public string? Weight { get; set; }
    public string? Stretch { get; set; }
    public List<string>? Accesses { get; set; }
    public bool? IsAccessRequested { get; set; }
    public bool Is3pf { get; set; }
    public bool IsVariable { get; set; }
}

public class ClassificationInfo
{
    public string? Weight { get; set; }
    public string? Stretch { get; set; }
    public string? Style { get; set; }
}

public class PageInfo
{
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public bool HasNextPage { get; set; }
    public int TotalCount { get; set; }
}

/// <summary>
/// A page of variations; enumerating it walks its nodes.
/// </summary>
public class VariationsConnection : IEnumerable<Variation>
{
    public List<Variation>? Nodes { get; set; }

    /// <summary>
    /// Creates Nodes on first add. Together with IEnumerable, this also allows
    /// collection-initializer syntax.
    /// </summary>
    public void Add(Variation variation) => (Nodes ??= new List<Variation>()).Add(variation);

    /// <summary>
    /// A null Nodes enumerates as empty, without assigning Nodes. After enumerating, Nodes can
    /// still be null.
    /// </summary>
    public IEnumerator<Variation> GetEnumerator() => (Nodes ?? new List<Variation>()).GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

    public PageInfo? PageInfo { get; set; }
    public int? TotalCount { get; set; }
}

public class Style
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public ClassificationInfo? Classification { get; set; }
    public VariationsConnection? Variations { get; set; }
    public List<string>? Accesses { get; set; }
    public bool? IsAccessRequested { get; set; }
    public bool Is3pf { get; set; }
    public bool? IsVariable { get; set; }
}

/// <summary>
/// A page of styles; enumerating it walks its nodes.
/// </summary>
public class StylesConnection : IEnumerable<Style>
{
    public List<Style>? Nodes { get; set; }

    /// <summary>
    /// Creates Nodes on first add, which also allows collection-initializer syntax.
    /// </summary>
    public void Add(Style style) => (Nodes ??= new List<Style>()).Add(style);

    /// <summary>
    /// A null Nodes enumerates as empty and stays null.
    /// </summary>
    public IEnumerator<Style> GetEnumerator() => (Nodes ?? new List<Style>()).GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

    public PageInfo? PageInfo { get; set; }
    public int? TotalCount { get; set; }
}

public class Family
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public string? Foundry { get; set; }
    public StylesConnection? Styles { get; set; }
}

public class FontMetaDataResponse
{
    public List<Family>? Nodes { get; set; }
    public PageInfo? PageInfo { get; set; }
    /// <summary>
    /// Non-nullable, unlike the style and variation totals, so a missing value reads as 0 rather
    /// than null.
    /// </summary>
    public int TotalCount { get; set; }
    public int? TotalStyleCount { get; set; }
    public int? TotalVariationCount { get; set; }
}

public class SyncedVariation
{
    public string FontId { get; set; } = string.Empty;
    public string FontMd5 { get; set; } = string.Empty;
    public bool IsSynced { get; set; }
    public long CursorId { get; set; }
    public string CorrelationId { get; set; } = string.Empty;
}

public class SyncedVariationsResponse
{
    public SyncedVariationsResponse()
    {
    }

    /// <summary>
    /// The failure is carried in the response instead of thrown. Every other property keeps its
    /// default: an empty list, cursor 0, HasNextPage false and TotalCount 0. A caller must check
    /// exception before trusting those values.
    /// </summary>
    public SyncedVariationsResponse(Exception exception)
    {
        this.exception = exception;
    }

    public List<SyncedVariation> Variations { get; set; } = new();
    public long Cursor { get; set; }
    public bool HasNextPage { get; set; }
    public int TotalCount { get; set; }

    // ReSharper disable once InconsistentNaming
    public Exception? exception { get; set; }
}

public class GetSyncedVariationsRequest
{
    public bool? IsActive { get; set; }
    public int PageSize { get; set; }
    public long After { get; set; }
    public IReadOnlyList<string>? Md5s { get; set; }
    public string CorrelationId { get; set; } = string.Empty;
}

public enum FontDownloadActivationType
{
    Service,
    /// <summary>
    /// Service is member 0, so it is also the default value of this enum. Reordering the members
    /// changes the numeric values.
    /// </summary>
    Temporary
}

public class SimilarFontsResponse
{
    public List<Variation> Variations { get; set; } = new();
    public int TotalCount { get; set; }
    public PageInfo? PageInfo { get; set; }
}

public class FontDifferenceChange
{
    public string ChangeType { get; set; } = string.Empty;
    public string Category { get; set; } = string.Empty;
    public object? Field { get; set; }
    public object? FromValue { get; set; }
    public object? ToValue { get; set; }
}

public class FontDifferencePair
{
    public string? Severity { get; set; }
    public string? FromMd5 { get; set; }
    public string? ToMd5 { get; set; }
    public List<FontDifferenceChange> Changes { get; set; } = new();
}

public class FontAccessRequestResult
{
    public string? StyleId { get; set; }
    public bool Success { get; set; }
    public string? Error { get; set; }
    public string? Status { get; set; }
}

public class FontAccessRequestError
{
    public string? Code { get; set; }
    public string? Field { get; set; }
    public string? Message { get; set; }
}

public class FontAccessRequestResponse
{
    public bool Success { get; set; }
    public int SuccessCount { get; set; }
    public int FailureCount { get; set; }
    public List<FontAccessRequestResult>? Results { get; set; }
    public List<FontAccessRequestError>? Errors { get; set; }
}

public class ProjectInfo
{
    public string? Id { get; set; }
    public string? Name { get; set; }
}

public class ProjectDocumentLinkResponse
{
    public string? Id { get; set; }
    public string? DocumentId { get; set; }
    public string? DocumentName { get; set; }
    public ProjectInfo? Project { get; set; }
}

public class ProjectManagementStatusResponse
{
    public bool IsEnabled { get; set; }
    public string? ProfileId { get; set; }
    public int[]? PermissionIds { get; set; }
}

public class FontProjectSettingsResponse
{
    public bool? AllowFontAdditionsByCollaborators { get; set; }
    public bool? AllowFontDownloadsByCollaborators { get; set; }
    public bool? AllowFontImportsByCollaborators { get; set; }
    public bool? EnableProjectLevelImportedFonts { get; set; }
    public bool? AutoActivateFontsForMembers { get; set; }
    public string? Status { get; set; }
    /// <summary>
    /// These dates are kept as the text received and are not parsed.
    /// </summary>
    public string? ExpiryDate { get; set; }
    public string? PublishedAt { get; set; }
    public string? ArchivedAt { get; set; }
}

public class FontProjectDetailsResponse
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public int[]? AccessIds { get; set; }
    public string? CreatedByProfileId { get; set; }
    public FontProjectSettingsResponse? Settings { get; set; }
}

public class ProjectFontVariation
{
    public string Md5 { get; set; } = string.Empty;
    public string PsName { get; set; } = string.Empty;
    public string StyleId { get; set; } = string.Empty;
    public string FamilyId { get; set; } = string.Empty;
    public string VariationId { get; set; } = string.Empty;
    public string PimId { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string FontSenseId { get; set; } = string.Empty;
    public string Format { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public int GlyphCount { get; set; }
    public string Variety { get; set; } = string.Empty;
    public string UpgradeNote { get; set; } = string.Empty;
    public string MaterialNumber { get; set; } = string.Empty;
    public bool IsCustom { get; set; }
    public string? ActivationState { get; set; }
    public bool IsUnavailable { get; set; }
    public string? FamilyName { get; set; }
    public string? Foundry { get; set; }
    public string? StyleName { get; set; }
    public string? FontWeight { get; set; }
    public string? FontWidth { get; set; }
    public string? FontStyle { get; set; }
    public string? GlobalCustomerId { get; set; }
    public string? TypographicSubFamilyName { get; set; }
    public string? TypographyFamilyName { get; set; }
    public string? Channel { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public string? VariationIdentifier { get; set; }
    public int? VersionSequence { get; set; }
    public string? ImportScope { get; set; }
    public bool Is3pf { get; set; }
    public List<string>? Accesses { get; set; }
    public bool? IsAccessRequested { get; set; }
}

public class FontProjectAllStylesResponse
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public List<ProjectFontVariation> Variations { get; set; } = new();
}

public class FontProjectAllStylesPageResponse
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public List<ProjectFontVariation> Variations { get; set; } = new();
    public bool HasNextPage { get; set; }
}

public record DocumentFontInfo(
    string? PsName,
    string? FontSenseId,
    string? Md5,
    string? FamilyName,
    string? Version,
    string? Format,
    bool? Is3pf,
    string? StyleId);

public record DocumentMetadata(
    string? FileIdentifier,
    IReadOnlyList<DocumentFontInfo> FontsInfo,
    string? Type,
    string? Version,
    string? DocumentProjectId);

public record DocumentMetadataError(string? Code, string? Field, string? Message);

public record DocumentMetadataResponse(
    bool Success,
    DocumentMetadata? Metadata,
    IReadOnlyList<DocumentMetadataError>? Errors);

public record SaveDocumentMetadataResponse(
    bool Success,
    IReadOnlyList<DocumentMetadataError>? Errors);

public class ProjectFontError
{
    public string? Code { get; set; }
    public string? Field { get; set; }
    public string? Message { get; set; }
}

public class ProjectFontActivatedStatus
{
    public string? ActivationState { get; set; }
    public string? ActivatedOn { get; set; }
    public string? DeactivatedOn { get; set; }
}

public class ProjectFontVariationNode
{
    public string? Id { get; set; }
    public string? Md5 { get; set; }
    public ProjectFontActivatedStatus? ActivatedStatus { get; set; }
}

public class ProjectFontVariationConnection
{
    public List<ProjectFontVariationNode>? Nodes { get; set; }
}

public class ProjectFontStyleNode
{
    public string? Id { get; set; }
    public ProjectFontActivatedStatus? ActivatedStatus { get; set; }
    public ProjectFontVariationConnection? Variations { get; set; }
}

public class ProjectFontStyleConnection
{
    public List<ProjectFontStyleNode>? Nodes { get; set; }
}

public class ProjectFontFamilyNode
{
    public string? Id { get; set; }
    public ProjectFontActivatedStatus? ActivatedStatus { get; set; }
    public ProjectFontStyleConnection? Styles { get; set; }
}

public class ProjectFontFamilyConnection
{
    public List<ProjectFontFamilyNode>? Nodes { get; set; }
    public int? TotalCount { get; set; }
    public int? TotalStyleCount { get; set; }
    public int? TotalVariationCount { get; set; }
}

public class ProjectFontFamilyResponse
{
    public ProjectFontFamilyConnection? Families { get; set; }
    public IList<ProjectFontError>? Errors { get; set; }
}

public class ProjectFontStyleResponse
{
    public bool Success { get; set; }
    public ProjectFontStyleConnection? Styles { get; set; }
    public IList<ProjectFontError>? Errors { get; set; }
}

/// <summary>Checks shared by the activate/deactivate requests: at least one id must be given.</summary>
public abstract class ProjectFontRequest
{
    /// <summary>
    /// Null and empty are both rejected. The entries themselves are not checked, so a list holding
    /// one empty string passes. The exception's parameter name is the name passed in.
    /// </summary>
    protected static void RequireIds(IList<string>? ids, string name)
    {
        if (ids is null || ids.Count == 0)
        {
            throw new ArgumentException($"{name} must contain at least one id.", name);
        }
    }
}

public class ActivateFamiliesRequest : ProjectFontRequest
{
    public IList<string> FamilyIds { get; set; } = new List<string>();
    public string? ActivationType { get; set; }
    public IList<string>? ListIds { get; set; }
    public string? ListType { get; set; }

    /// <summary>
    /// Only FamilyIds is required. ActivationType, ListIds and ListType may stay null.
    /// </summary>
    public void Validate() => RequireIds(FamilyIds, nameof(FamilyIds));
}

public class DeactivateFamiliesRequest : ProjectFontRequest
{
    public IList<string> FamilyIds { get; set; } = new List<string>();
    public IList<string>? ListIds { get; set; }
    public string? ListType { get; set; }

    public void Validate() => RequireIds(FamilyIds, nameof(FamilyIds));
}

public class ActivateStylesRequest : ProjectFontRequest
{
    public IList<string> StyleIds { get; set; } = new List<string>();

    public void Validate() => RequireIds(StyleIds, nameof(StyleIds));
}

public class DeactivateStylesRequest : ProjectFontRequest
{
    public IList<string> StyleIds { get; set; } = new List<string>();

    public void Validate() => RequireIds(StyleIds, nameof(StyleIds));
}

public class ActivateVariationItem
{
    public string Md5 { get; set; } = string.Empty;
    public string StyleId { get; set; } = string.Empty;
}

public class ActivateVariationRequest : ProjectFontRequest
{
    public IList<ActivateVariationItem> Variations { get; set; } = new List<ActivateVariationItem>();

    /// <summary>
    /// Checked inline because the items are objects, not strings. Only the count is checked, so an
    /// item with an empty Md5 or StyleId passes.
    /// </summary>
    public void Validate()
    {
        if (Variations is null || Variations.Count == 0)
        {
            throw new ArgumentException("Variations must contain at least one item.", nameof(Variations));
        }
    }
}

public class DeactivateVariationRequest : ProjectFontRequest
{
    public IList<string> Md5s { get; set; } = new List<string>();

    public void Validate() => RequireIds(Md5s, nameof(Md5s));
}

public class UserProfileRole
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public List<UserProfilePermission>? Permissions { get; set; }
}

public class UserProfilePermission
{
    public int Id { get; set; }
}

public class UserProfileCustomerSettings
{
    public bool IsProjectManagementEnabled { get; set; }
}

public class UserProfileCustomer
{
    public string? Id { get; set; }
    public string? Name { get; set; }
    public bool IsTrial { get; set; }
    public UserProfileCustomerSettings? Settings { get; set; }
}

public class UserProfileUser
{
    public Guid Id { get; set; }
    public string? Email { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
}

public class UserProfile
{
    public Guid Id { get; set; }
    public UserProfileRole? Role { get; set; }
    public UserProfileCustomer? Customer { get; set; }
    public UserProfileUser? User { get; set; }

    /// <summary>The getProfile object as the server sent it.</summary>
    public string? RawJson { get; set; }
}

// Shapes read back from the raw JSON queries (GetUserAssets, GetFamilyFontVariations,
// GetFamilyVariationAssets) with Newtonsoft; property names match the GraphQL field names.

public class ResponsePageInfo
{
    /// <summary>
    /// Newtonsoft binds by the attribute string, not by the C# property name. A property can be
    /// renamed freely, but editing the string changes which JSON field fills it.
    /// </summary>
    [JsonProperty("hasNextPage")]
    public bool HasNextPage { get; set; }
}

public class UserAssetNode
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("assetType")]
    public string? AssetType { get; set; }

    [JsonProperty("accessIds")]
    public List<int>? AccessIds { get; set; }
}

public class UserAssetsResponse
{
    [JsonProperty("nodes")]
    public List<UserAssetNode>? Nodes { get; set; }

    [JsonProperty("pageInfo")]
    public ResponsePageInfo? PageInfo { get; set; }
}

public class FamilyVariationNode
{
    [JsonProperty("md5")]
    public string? Md5 { get; set; }

    [JsonProperty("psName")]
    public string? PsName { get; set; }
}

public class FamilyVariationConnection
{
    [JsonProperty("totalCount")]
    public int TotalCount { get; set; }

    /// <summary>
    /// Starts as an empty list, so it is non-null when the JSON omits the field.
    /// </summary>
    [JsonProperty("nodes")]
    public List<FamilyVariationNode> Nodes { get; set; } = new();
}

public class FamilyStyleNode
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("variations")]
    public FamilyVariationConnection? Variations { get; set; }
}

public class FamilyStyleConnection
{
    [JsonProperty("totalCount")]
    public int TotalCount { get; set; }

    [JsonProperty("nodes")]
    public List<FamilyStyleNode> Nodes { get; set; } = new();
}

public class FamilyFontVariationsNode
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("styles")]
    public FamilyStyleConnection? Styles { get; set; }
}

public class FamilyFontVariationsResponse
{
    [JsonProperty("nodes")]
    public List<FamilyFontVariationsNode>? Nodes { get; set; }

    [JsonProperty("pageInfo")]
    public ResponsePageInfo? PageInfo { get; set; }
}

public class VariationAssetRef
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("assetType")]
    public string? AssetType { get; set; }

    [JsonProperty("accessIds")]
    public List<int>? AccessIds { get; set; }
}

public class AssetVariationNode
{
    [JsonProperty("md5")]
    public string? Md5 { get; set; }

    [JsonProperty("assets")]
    public List<VariationAssetRef>? Assets { get; set; }
}

public class AssetVariationConnection
{
    [JsonProperty("totalCount")]
    public int TotalCount { get; set; }

    /// <summary>
    /// Starts as an empty list, so it is non-null when the JSON omits the field.
    /// </summary>
    [JsonProperty("nodes")]
    public List<AssetVariationNode> Nodes { get; set; } = new();
}

public class AssetStyleNode
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("variations")]
    public AssetVariationConnection? Variations { get; set; }
}

public class AssetStyleConnection
{
    [JsonProperty("totalCount")]
    public int TotalCount { get; set; }

    /// <summary>
    /// Nullable, unlike the Nodes lists of the other connection shapes, so callers must check for
    /// null here.
    /// </summary>
    [JsonProperty("nodes")]
    public List<AssetStyleNode>? Nodes { get; set; }
}

public class AssetFamilyNode
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("styles")]
    public AssetStyleConnection? Styles { get; set; }
}

public class AssetFamilyResponse
{
    [JsonProperty("nodes")]
    public List<AssetFamilyNode>? Nodes { get; set; }
}

/// <summary>Key of the variation-asset lookup: MD5 plus style id, compared case-insensitively.</summary>
public readonly record struct VariationAssetLookupKey(string Md5, string StyleId)
{
    /// <summary>
    /// Requires both parts to be non-empty. default(VariationAssetLookupKey) holds null strings and
    /// so is never valid.
    /// </summary>
    public bool IsValid => !string.IsNullOrEmpty(Md5) && !string.IsNullOrEmpty(StyleId);

    /// <summary>
    /// Trims both parts and turns null into empty, so null or whitespace-only input yields a key
    /// whose IsValid is false. Create(" a1 ", null) gives ("a1", ""), which is invalid. The
    /// record's built-in equality is ordinal on both fields, so dictionaries should be given the
    /// comparer below.
    /// </summary>
    public static VariationAssetLookupKey Create(string? md5, string? styleId)
        => new(md5?.Trim() ?? string.Empty, styleId?.Trim() ?? string.Empty);
}

public sealed class VariationAssetLookupKeyComparer : IEqualityComparer<VariationAssetLookupKey>
{
    /// <summary>
    /// Holds no state, so one shared instance serves every dictionary.
    /// </summary>
    public static readonly VariationAssetLookupKeyComparer Instance = new();

    /// <summary>
    /// MD5 is compared ignoring case, but StyleId is compared ordinally and case-sensitively.
    /// ("ABC","s1") equals ("abc","s1") but not ("abc","S1"). GetHashCode below must stay in step
    /// with this.
    /// </summary>
    public bool Equals(VariationAssetLookupKey x, VariationAssetLookupKey y)
        => string.Equals(x.Md5, y.Md5, StringComparison.OrdinalIgnoreCase)
           && string.Equals(x.StyleId, y.StyleId, StringComparison.Ordinal);

    /// <summary>
    /// Hashes MD5 ignoring case and StyleId with its default ordinal hash. Keys that Equals treats
    /// as equal then always hash alike. Changing either comparison here without the matching one in
    /// Equals breaks dictionary lookups.
    /// </summary>
    public int GetHashCode(VariationAssetLookupKey obj)
        => HashCode.Combine(StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Md5), obj.StyleId);
}
