using Quanero.Database.Contracts.Models.Unified;
using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

#region NextGen Preferences Messages

/// <summary>
/// Request to change a preference
/// </summary>
public sealed record ZeroMqSetNextGenPreferenceRequest
{
    /// <summary>
    /// Preference to change
    /// </summary>
    public required string Key { get; init; }

    /// <summary>
    /// New value
    /// </summary>
    public required string Value { get; init; }
}

/// <summary>
/// Response with NextGen preferences
/// </summary>
public sealed record GetNextGenPreferencesResponse
{
    /// <summary>
    /// Indicates if the operation was successful
    /// </summary>
    public required bool Success { get; init; }

    /// <summary>
    /// Font deactivation setting
    /// </summary>
    public string? FontDeactivation { get; init; }

    /// <summary>
    /// Whether iWorkPages is installed
    /// </summary>
    public bool IWorkPagesInstalled { get; init; }

    /// <summary>
    /// Whether iWorkNumbers is installed
    /// </summary>
    public bool IWorkNumbersInstalled { get; init; }

    /// <summary>
    /// Whether iWorkKeynote is installed
    /// </summary>
    public bool IWorkKeynoteInstalled { get; init; }

    /// <summary>
    /// Whether plugin panel should auto-show
    /// </summary>
    public bool AutoShowPluginPanel { get; init; }

    /// <summary>
    /// Error message if operation failed
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Create error response
    /// </summary>
    public static GetNextGenPreferencesResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage
    };
}

/// <summary>
/// Generic response for set preference operation
/// </summary>
public sealed record SetNextGenPreferenceResponse
{
    /// <summary>
    /// Indicates if the operation was successful
    /// </summary>
    public required bool Success { get; init; }

    /// <summary>
    /// Error message if operation failed
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Success response
    /// </summary>
    public static SetNextGenPreferenceResponse SuccessMessage { get; } = new()
    {
        Success = true
    };

    /// <summary>
    /// Create error response
    /// </summary>
    public static SetNextGenPreferenceResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage
    };
}
#endregion

#region Plist File Messages
/// <summary>
/// Request for plist file changes
/// </summary>
public sealed record ZeroMqPlistChangeRequest;
#endregion

#region GetOfflineState Messages

/// <summary>
/// Request to get offline state
/// </summary>
public sealed record ZeroMqGetOfflineStateRequest;

#endregion

#region PanelConfig

/// <summary>
/// Request to get panel configuration
/// </summary>
public sealed record ZeroMqGetPanelConfigRequest;

#endregion
#region FontMetaData
/// <summary>
/// Body sent to the font metadata API. The attributes fix the JSON names whatever naming policy the
/// serializer options apply.
/// </summary>
public class FontMetaDataApiRequest
{
    /// <summary>
    /// Starts as an empty string rather than null, so a request serialized before this is set sends
    /// "" rather than null.
    /// </summary>
    [JsonPropertyName("source")]
    public string Source { get; set; } = string.Empty;

    /// <summary>
    /// An empty list serializes as [], not null.
    /// </summary>
    [JsonPropertyName("fonts")]
    public List<Fonts> Fonts { get; set; } = [];
}

/// <summary>
/// One font to look up, identified by its md5 and psName values.
/// </summary>
public class Fonts
{
    [JsonPropertyName("md5")]
    public string Md5 { get; set; } = string.Empty;

    [JsonPropertyName("psName")]
    public string PsName { get; set; } = string.Empty;
}

/// <summary>
/// Reply from the font metadata API. These properties carry no JsonPropertyName, so matching the
/// JSON names depends on the serializer options used.
/// </summary>
public class FontMetaDataApiResponse
{
    /// <summary>
    /// False when the field is absent from the JSON, because that is the bool default.
    /// </summary>
    public bool Success { get; set; }
    public string Message { get; set; } = string.Empty;
    /// <summary>
    /// Set to a new instance so that a reply without this field still leaves Data and Data.Fonts
    /// non-null and empty.
    /// </summary>
    public Data Data { get; set; } = new();
}

public class Data
{
    /// <summary>
    /// Metadata for the fonts found. The list may hold fewer entries than were requested.
    /// </summary>
    public List<FontMetaData> Fonts { get; set; } = [];
}
#endregion

#region ProxyMessages

/// <summary>
/// Request to get proxy credentials for a given proxy URI.
/// </summary>
public sealed record ZeroMqGetProxyCredentialsRequest
{
    /// <summary>
    /// The proxy URI to get credentials for.
    /// </summary>
    public required string ProxyUri { get; init; }
}

/// <summary>
/// Request to set proxy credentials.
/// </summary>
public sealed record ZeroMqSetProxyCredentialsRequest
{
    /// <summary>
    /// The proxy URI for which to set credentials.
    /// </summary>
    public required string ProxyUri { get; init; }

    /// <summary>
    /// The username for proxy authentication.
    /// </summary>
    public required string Username { get; init; }

    /// <summary>
    /// The password for proxy authentication.
    /// </summary>
    public required string Password { get; init; }
}

#endregion

#region Assets List

/// <summary>
/// Request to refresh the remote asset list.
/// </summary>
public sealed record ZeroMqRefreshRemoteAssetListRequest;

/// <summary>
/// Response for remote asset list refresh operation.
/// </summary>
public sealed record RefreshRemoteAssetListResponse
{
    /// <summary>
    /// Indicates if the operation was successful.
    /// </summary>
    public required bool Success { get; init; }

    /// <summary>
    /// Error message if operation failed.
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Success response.
    /// </summary>
    public static RefreshRemoteAssetListResponse SuccessMessage { get; } = new()
    {
        Success = true
    };

    /// <summary>
    /// Create error response.
    /// </summary>
    public static RefreshRemoteAssetListResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage
    };
}

#endregion
