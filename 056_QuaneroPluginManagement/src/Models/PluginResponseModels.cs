using System.Text.Json.Serialization;
using Quanero.PluginManagement.Contracts.Enums;

namespace Quanero.PluginManagement.Contracts.Models;

// Plug-in response and request models used only by the plug-in management actors. They are sent
// to the plug-ins with default System.Text.Json options, so the property names go out as written.

/// <summary>
/// Several catalogue variations share one PostScript name; the user picks one in the plug-in.
/// </summary>
public sealed class PsConflictGroup
{
    public string PsName { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public List<FontItem> Fonts { get; set; } = [];
}

/// <summary>
/// The PostScript-name conflict category of a document-opened response.
/// </summary>
public sealed class PsConflictInfo
{
    public PsConflictInfo()
    {
    }

    public PsConflictInfo(List<PsConflictGroup> data)
    {
        Data = data;
        Count = data.Count;
    }

    public string Status { get; set; } = "Completed";
    public int Count { get; set; }
    public List<PsConflictGroup> Data { get; set; } = [];
    public FontCategoryErrorCode? Error { get; set; }

    public static PsConflictInfo Empty() => new([]);
    public static PsConflictInfo Pending() => new() { Status = "Pending" };
    public static PsConflictInfo WithError(FontCategoryErrorCode error) => new() { Status = "Error", Error = error };
}

/// <summary>
/// Fonts the user cannot use yet, grouped by access type (CAN_REQUEST, RESTRICTED_ACCESS).
/// </summary>
public sealed class MissingAccessGroup
{
    public string AccessType { get; set; } = string.Empty;
    public List<FontItem> Fonts { get; set; } = [];
}

/// <summary>
/// The missing-access category of a document-opened response; Count is the number of fonts over
/// all groups.
/// </summary>
public sealed class MissingAccessInfo
{
    public MissingAccessInfo()
    {
    }

    public MissingAccessInfo(List<MissingAccessGroup> data)
    {
        Data = data;
        Count = data.Sum(g => g.Fonts.Count);
    }

    public string Status { get; set; } = "Completed";
    public int Count { get; set; }
    public List<MissingAccessGroup> Data { get; set; } = [];
    public FontCategoryErrorCode? Error { get; set; }

    public static MissingAccessInfo Empty() => new([]);
    public static MissingAccessInfo Pending() => new() { Status = "Pending" };
    public static MissingAccessInfo WithError(FontCategoryErrorCode error) => new() { Status = "Error", Error = error };
}

public sealed class ProjectSettingsInfoResponse
{
    public bool? AllowFontAdditionsByCollaborators { get; set; }
    public bool? AllowFontDownloadsByCollaborators { get; set; }
    public bool? AllowFontImportsByCollaborators { get; set; }
    public bool? EnableProjectLevelImportedFonts { get; set; }
    public bool? AutoActivateFontsForMembers { get; set; }
    public string? ExpiryDate { get; set; }
    public string? PublishedAt { get; set; }
    public string? ArchivedAt { get; set; }
}

/// <summary>
/// The project the document is linked to, and what the signed-in user may do with it.
/// </summary>
public sealed class ProjectInfoResponse
{
    public string ProjectId { get; set; } = string.Empty;
    public string ProjectName { get; set; } = string.Empty;
    public string? DocumentId { get; set; }
    public string? DocumentName { get; set; }
    public int[]? AccessIds { get; set; }
    public string? ProjectStatus { get; set; }
    public ProjectSettingsInfoResponse? Settings { get; set; }
    public bool CreatedByUser { get; set; }
    public int[]? PermissionIds { get; set; }
    public string? ProfileId { get; set; }
    public bool ProjectAccessDenied { get; set; }
}

/// <summary>
/// The font categories of a document-opened response.
/// </summary>
public sealed class FontData
{
    public FontInfo DocumentsFonts { get; set; } = FontInfo.Empty();
    public FontInfo TechnicalIssues { get; set; } = FontInfo.Empty();
    public MissingAccessInfo MissingAccess { get; set; } = MissingAccessInfo.Empty();
    public FontInfo IncorrectProjectFonts { get; set; } = FontInfo.Empty();
    public FontInfo AutoActivated { get; set; } = FontInfo.Empty();
    public PsConflictInfo PsConflicts { get; set; } = PsConflictInfo.Empty();
    public FontInfo DeRelease { get; set; } = FontInfo.Empty();
    public FontInfo UnAvailable { get; set; } = FontInfo.Empty();
    public List<FontVersionConflictEntry> FontVersionConflicts { get; set; } = [];
}

public sealed class DocumentOpenedResponse(string documentName, string documentPath, FontData fontData)
{
    public string DocumentName { get; set; } = documentName;
    public string DocumentPath { get; set; } = documentPath;
    public string? DocumentId { get; set; }
    public FontData FontData { get; set; } = fontData;
    public ProjectInfoResponse? ProjectInfo { get; set; }
}

/// <summary>
/// Reply to a plug-in request that was handled; ErrorCode is set when part of it failed.
/// </summary>
public sealed class SuccessResponse(object data, string? message)
{
    public bool Success { get; set; } = true;
    public string? Message { get; set; } = message;
    public object Data { get; set; } = data;
    public string? Host { get; set; }
    public string? ErrorCode { get; set; }
}

/// <summary>
/// Reply to a plug-in request that failed.
/// </summary>
public sealed class ErrorResponse(string message, string errorCode)
{
    public bool Success { get; set; }
    public string Message { get; set; } = message;
    public string ErrorCode { get; set; } = errorCode;
    public string? Host { get; set; }
}

/// <summary>
/// Everything BuildDocumentOpenedSuccessResponse needs for one document-opened response. A
/// category left null is reported as pending or empty, depending on the response stage.
/// </summary>
public sealed class DocumentOpenedResponseParams
{
    public string DocumentName { get; set; } = string.Empty;
    public string DocumentPath { get; set; } = string.Empty;
    public string? DocumentId { get; set; }
    public string? Message { get; set; }
    public string? Host { get; set; }
    public FontInfo AllFontsInfo { get; set; } = FontInfo.Empty();
    public FontInfo? TechnicalIssuesInfo { get; set; }
    public FontInfo? AutoActivatedInfo { get; set; }
    public FontInfo? DeReleaseInfo { get; set; }
    public FontInfo? UnAvailableInfo { get; set; }
    public FontInfo? IncorrectProjectFontsInfo { get; set; }
    public PsConflictInfo? PsConflictsInfo { get; set; }
    public MissingAccessInfo? MissingAccessInfo { get; set; }
    public List<FontVersionConflictEntry>? FontVersionConflicts { get; set; }
    public ProjectInfoResponse? ProjectInfo { get; set; }
    public bool IsInitialResponse { get; set; }
    public bool IsIntermediateResponse { get; set; }
}

/// <summary>
/// What SaveDocumentFontsDataAsync stores for one document: its identity, the app, and its fonts
/// keyed by PostScript name.
/// </summary>
public sealed class SaveDocumentFontsDataRequest
{
    public string DocId { get; set; } = string.Empty;
    public string DocPath { get; set; } = string.Empty;
    public string DocMd5 { get; set; } = string.Empty;
    public Dictionary<string, InternalFontData> AllFonts { get; set; } = [];
    public Dictionary<string, InternalFontData> MissingFonts { get; set; } = [];
    public string AppName { get; set; } = string.Empty;
    public string? AppVersion { get; set; }
    public string AppId { get; set; } = string.Empty;
    public IReadOnlyDictionary<string, Quanero.Database.Contracts.Models.Unified.DocumentFontsData>? PreservedActivationHints { get; set; }
}

/// <summary>
/// The JSON data of a plug-in's app or document event, with the keys the iWork monitor (017) sends
/// in place of a plug-in: filePath (FONTS_MISSING) or documentFileName (DOCUMENT_CLOSE) for the
/// path, documentName, and the fonts under locations (macOS: all fonts, noFontLocation: the missing
/// ones) or, from older plug-ins, as one comma-separated fontNames string.
/// </summary>
public sealed class FontEventPayload
{
    [JsonPropertyName("appId")] public string? AppId { get; set; }
    [JsonPropertyName("appName")] public string? AppName { get; set; }
    [JsonPropertyName("appVersion")] public string? AppVersion { get; set; }
    [JsonPropertyName("pluginVersion")] public string? PluginVersion { get; set; }
    [JsonPropertyName("timestamp")] public string? Timestamp { get; set; }
    [JsonPropertyName("filePath")] public string? Path { get; set; }
    [JsonPropertyName("documentFileName")] public string? DocumentPath { get; set; }
    [JsonPropertyName("name")] public string? Name { get; set; }
    [JsonPropertyName("documentName")] public string? DocumentName { get; set; }
    [JsonPropertyName("locations")] public PluginFontData? FontData { get; set; }
    [JsonPropertyName("fontNames")] public string? FontNames { get; set; }
    [JsonPropertyName("triggerAppCloseAfter")] public bool TriggerAppCloseAfter { get; set; }
}

/// <summary>
/// A generic ZeroMQ reply: whether it worked, a message, and an error code.
/// </summary>
public sealed record ZeroMqOperationResult<TSuccess, TMessage, TErrorCode>(TSuccess Success, TMessage Message, TErrorCode ErrorCode);

/// <summary>
/// POST v1/search body of the discovery search service (snake_case keys).
/// </summary>
public sealed class DiscoverySearchRequest
{
    [JsonPropertyName("query")] public string Query { get; set; } = string.Empty;
    [JsonPropertyName("per_page")] public int PerPage { get; set; }
    [JsonPropertyName("page")] public int Page { get; set; }
}

public sealed class DiscoverySearchResponse
{
    [JsonPropertyName("found")] public int Found { get; set; }
    [JsonPropertyName("page")] public int Page { get; set; }
    [JsonPropertyName("results")] public DiscoverySearchResults? Results { get; set; }
}

public sealed class DiscoverySearchResults
{
    [JsonPropertyName("search_time_ms")] public long? SearchTimeMs { get; set; }
    [JsonPropertyName("grouped_hits")] public List<DiscoverySearchGroup>? GroupedHits { get; set; }
}

public sealed class DiscoverySearchGroup
{
    [JsonPropertyName("group_key")] public List<string>? GroupKey { get; set; }
    [JsonPropertyName("hits")] public List<DiscoverySearchHit>? Hits { get; set; }
}

public sealed class DiscoverySearchHit
{
    [JsonPropertyName("text_match")] public long TextMatch { get; set; }
    [JsonPropertyName("document")] public DiscoverySearchDocument? Document { get; set; }
}

public sealed class DiscoverySearchDocument
{
    [JsonPropertyName("id")] public string? Id { get; set; }
    [JsonPropertyName("font_name")] public string? FontName { get; set; }
    [JsonPropertyName("font_ps_names")] public List<string>? FontPsNames { get; set; }
    [JsonPropertyName("md5")] public List<string>? Md5 { get; set; }
    [JsonPropertyName("is_var")] public bool IsVar { get; set; }
    [JsonPropertyName("lantebex_families_data")] public DiscoveryFamilyData? LantebexFamiliesData { get; set; }
}

public sealed class DiscoveryFamilyData
{
    [JsonPropertyName("id")] public string? Id { get; set; }
    [JsonPropertyName("name_en")] public string? NameEn { get; set; }
}
