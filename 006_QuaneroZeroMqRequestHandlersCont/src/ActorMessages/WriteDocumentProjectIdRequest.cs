using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Request data for writing a project ID to a document after cloud font
/// activation/deactivation resolves the project context.
/// </summary>
public class WriteDocumentProjectIdRequestData
{
    /// <summary>
    /// Absolute path to the document (PSD, AI, INDD, etc.).
    /// </summary>
    [JsonPropertyName("documentPath")]
    public string DocumentPath { get; set; } = string.Empty;

    /// <summary>
    /// The project ID to write. Null when removing a project association.
    /// </summary>
    [JsonPropertyName("documentProjectId")]
    public string? DocumentProjectId { get; set; }

    /// <summary>
    /// Optional plugin host identifier (e.g. "photoshop", "indesign").
    /// </summary>
    [JsonPropertyName("pluginHost")]
    public string? PluginHost { get; set; }
}

/// <summary>
/// Response from writing a document project ID.
/// </summary>
public class WriteDocumentProjectIdZeroMqResponse
{
    /// <summary>
    /// Unlike the request data, these members have no JsonPropertyName attributes, so key names
    /// follow the serializer's naming policy. Message starts empty rather than null.
    /// </summary>
    public bool Success { get; set; }
    public string Message { get; set; } = string.Empty;
}
