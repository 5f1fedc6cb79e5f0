namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Actor message for direct font activation.
/// </summary>
public class DirectFontActivationRequest
{
    /// <summary>
    /// Fonts to activate.
    /// </summary>
    public required IList<FontToActivate> Fonts { get; init; }

    /// <summary>
    /// Activation type from request.
    /// </summary>
    public required string ActivationType { get; init; }

    /// <summary>
    /// Optional correlation ID for tracking.
    /// </summary>
    public string? CorrelationId { get; init; }

    /// <summary>
    /// Optional folder path for folder-based activation.
    /// </summary>
    public string? Path { get; init; }

    /// <summary>
    /// Optional folder/set name for folder-based or set-based activation.
    /// </summary>
    public string? Name { get; init; }
}

/// <summary>
/// Single font to activate with its required properties.
/// </summary>
public class FontToActivate
{
    /// <summary>
    /// Font MD5 hash.
    /// </summary>
    public required string Md5 { get; init; }

    /// <summary>
    /// PostScript name (optional).
    /// </summary>
    public string? PsName { get; init; }

    /// <summary>
    /// Style ID (optional).
    /// </summary>
    public string? StyleId { get; init; }

    /// <summary>
    /// Whether this is a 3PF (Third Party Font).
    /// </summary>
    public bool Is3pf { get; init; }

    /// <summary>
    /// Font activation context metadata.
    /// </summary>
    public Dictionary<string, string> ActivationContext { get; init; } = Database.Contracts.Helpers.ActivationContextHelper.Empty;
}

/// <summary>
/// Actor response for direct font activation.
/// </summary>
public class DirectFontActivationResponse
{
    /// <summary>
    /// True if entire activation succeeded.
    /// </summary>
    public bool Success { get; init; }

    /// <summary>
    /// Per-font results.
    /// </summary>
    public required IList<FontActivationResult> Results { get; init; }

    /// <summary>
    /// Overall error message if Success=false.
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Optional folder path for folder-based activation.
    /// </summary>
    public string? Path { get; init; }

    /// <summary>
    /// Optional folder/set name for folder-based or set-based activation.
    /// </summary>
    public string? Name { get; init; }

    /// <summary>
    /// Create error response with consistent format.
    /// </summary>
    public static DirectFontActivationResponse CreateError(string errorMessage)
    {
        // Results is required, so an error response fills it with an empty list rather than null,
        // and callers can iterate Results without a null check. A response built here always has
        // Success false, an ErrorMessage and no per-font entries, so an empty Results next to an
        // ErrorMessage marks a failure of the whole request. Path and Name are left null, so
        // callers that echo the folder or set name back must not rely on them here. Use this
        // factory for every request-level failure to keep that shape the same everywhere.
        return new DirectFontActivationResponse
        {
            Success = false,
            ErrorMessage = errorMessage,
            Results = new List<FontActivationResult>()
        };
    }
}

/// <summary>
/// Result of individual font activation.
/// </summary>
public class FontActivationResult
{
    /// <summary>
    /// Font MD5 hash.
    /// </summary>
    public required string Md5 { get; init; }

    /// <summary>
    /// Activation status of the font.
    /// </summary>
    public required string Status { get; init; }

    /// <summary>
    /// Error detail if failed.
    /// </summary>
    public string? ErrorDetail { get; init; }

    /// <summary>
    /// Error code if failed.
    /// </summary>
    public string? ErrorCode { get; init; }

    /// <summary>
    /// PostScript name of the font.
    /// </summary>
    public string? PsName { get; init; }

    /// <summary>
    /// Style ID of the font.
    /// </summary>
    public string? StyleId { get; init; }
}
