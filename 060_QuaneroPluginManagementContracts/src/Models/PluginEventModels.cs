using System.Text.Json.Serialization;

namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// An app event (open/close) from a plug-in.
/// </summary>
public class PluginEventMessage
{
    public string EventType { get; set; } = string.Empty;
    public string SenderId { get; set; } = string.Empty;
    public string? CorrelationId { get; set; }
    public string? AppId { get; set; }
    public string? AppName { get; set; }
    public string? AppVersion { get; set; }
    public string? PluginVersion { get; set; }
    public string? Timestamp { get; set; }
}

/// <summary>
/// A document event from a plug-in, with the document and the fonts it reports.
/// </summary>
public sealed class PluginDocEventMessage : PluginEventMessage
{
    public string DocumentName { get; set; } = string.Empty;
    public string DocumentPath { get; set; } = string.Empty;
    public PluginFontData? FontData { get; set; }
    public List<string> MissingFonts => FontData?.Missing ?? [];
    public List<string> TotalFonts => FontData?.Total ?? [];
    public List<PluginVariableFontInfo>? VariableFontInfo => FontData?.VariableFontInfo;
    public bool TriggerAppCloseAfter { get; set; }
}

/// <summary>
/// Font names a plug-in reports for a document (the locations of its event): the missing ones
/// (noFontLocation), all of them (macOS), and what it knows about variable fonts.
/// </summary>
public sealed class PluginFontData
{
    [JsonPropertyName("noFontLocation")] public List<string> Missing { get; set; } = [];
    [JsonPropertyName("macOS")] public List<string> Total { get; set; } = [];
    [JsonPropertyName("variableFontInfo")] public List<PluginVariableFontInfo>? VariableFontInfo { get; set; }
}

/// <summary>
/// What the plug-in knows about one font being variable.
/// </summary>
public sealed class PluginVariableFontInfo
{
    [JsonPropertyName("psName")] public string PsName { get; set; } = string.Empty;
    [JsonPropertyName("fontFamilyName")] public string? FontFamilyName { get; set; }
    [JsonPropertyName("isVariable")] public bool IsVariable { get; set; }
}

/// <summary>
/// The app and plug-in that sent an event.
/// </summary>
public sealed record PluginMetaData(string AppId, string AppName, string AppVersion, string PluginVersion);

/// <summary>
/// Identity of a document: its id, path, content hash and file name.
/// </summary>
public sealed record DocumentMetaData(string DocId, string DocPath, string DocMd5)
{
    public string Name => Path.GetFileName(DocPath);
}
