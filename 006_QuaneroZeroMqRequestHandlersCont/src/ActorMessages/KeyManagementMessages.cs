using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

// #######################################################
// Single Font Activation/Deactivation
// #######################################################

/// <summary>
/// Request to activate or deactivate a single font (initiator from ZeroMQ server)
/// </summary>
public class RemoteFontRequest
{
    // Required properties
    public required string Md5 { get; init; }  // 32-character MD5 hash
    /// <summary>
    /// Matched case-insensitively by ToActivationType. Null or any other text becomes Permanent, so
    /// a misspelled value activates permanently.
    /// </summary>
    public required string ActivationType { get; init; }  // "Permanent" or "Temporary"

    // Optional context properties
    public string StyleId { get; init; }  // Atomic Style GUID (for FontBox font tracking)
    /// <summary>
    /// This has no default, so it and StyleId stay null when the sender omits them.
    /// </summary>
    public string ActivationId { get; init; }  // Atomic ActivationId GUID (for QuaneroFontEventSource)
    public bool Is3pf { get; init; } = false;  // True if font is 3PF (from JSX f.isTypekit)
    /// <summary>
    /// This defaults to empty rather than null, unlike StyleId and ActivationId.
    /// </summary>
    public string PsName { get; init; } = string.Empty;  // PostScript name (for MissingFontError reporting)
    /// <summary>
    /// Requests that do not set a source are treated as coming from FontBoxApp.
    /// </summary>
    public FontSource FontSource { get; init; } = FontSource.FontBoxApp;  // Where the activation originates from

    /// <summary>
    /// Dictionary containing font activation context metadata.
    /// Stored in the DocumentFontActivations.ActivationContext column.
    /// </summary>
    public Dictionary<string, string> ActivationContext
    {
        // This starts as ActivationContextHelper.Empty, so it is null only if a sender sets it to
        // null explicitly.
        get;
        init;
    } = ActivationContextHelper.Empty;
}

/// <summary>
/// Response to font activation/deactivation request
/// </summary>
public class ActivateDeactivateRemoteFontsResponse
{
    /// <summary>
    /// This is required, so every response states its outcome. ErrorMessage matters only when this
    /// is false.
    /// </summary>
    public required bool Success { get; init; }
    public string ErrorMessage { get; init; }

    /// <summary>
    /// One instance is returned for every success. Its properties are init-only, so it cannot
    /// change after creation and ErrorMessage stays null.
    /// </summary>
    public static ActivateDeactivateRemoteFontsResponse SuccessMessage { get; } =
        new()
        {
            Success = true
        };

    /// <summary>
    /// Create an ActivateDeactivateRemoteFontsResponse indicating an error occurred.
    /// </summary>
    /// <param name="errorMessage">The reason why the request failed.</param>
    /// <returns>A new response instance with Success = false and the given error message.</returns>
    public static ActivateDeactivateRemoteFontsResponse CreateErrorResponse(string errorMessage) =>
        new()
        {
            Success = false,
            ErrorMessage = errorMessage
        };
}

/// <summary>
/// Extension methods for ZeroMQ request → application model conversion
/// </summary>
public static class ZeroMqSyncMessageExtensions
{
    /// <summary>
    /// Convert external font sync/unsync action string to FontRegistrationAction.
    /// Accepts both the new "activate"/"deactivate" and legacy "sync"/"unsync" inputs
    /// for backwards compatibility with older plugin versions.
    /// </summary>
    /// <param name="action">The action string ("activate" or "deactivate")</param>
    /// <returns>FontRegistrationAction enum</returns>
    public static FontRegistrationAction ToFontRegistrationAction(this string action)
        => action?.ToLowerInvariant() switch
        {
            "activate" or "sync" => FontRegistrationAction.Activate,
            "deactivate" or "unsync" => FontRegistrationAction.Deactivate,
            _ => FontRegistrationAction.Activate
        };

    /// <summary>
    /// Convert external request source string to RequestSource enum
    /// </summary>
    /// <param name="source">The source string ("plugin", "ui" or "bulkactionui")</param>
    /// <returns>RequestSource enum</returns>
    public static RequestSource ToRequestSource(this string source)
        => source?.ToLowerInvariant() switch
        {
            "plugin" => RequestSource.Plugin,
            "ui" => RequestSource.Ui,
            "bulkactionui" => RequestSource.BulkActionUi,
            _ => RequestSource.Ui
        };

    /// <summary>
    /// Convert external activation type string to ActivationType enum
    /// </summary>
    /// <param name="activationType">The activation type string ("Temporary" or "Permanent")</param>
    /// <returns>ActivationType enum</returns>
    public static ActivationType ToActivationType(this string activationType)
        => activationType?.ToLowerInvariant() switch
        {
            "temporary" => ActivationType.Temporary,
            "permanent" => ActivationType.Permanent,
            _ => ActivationType.Permanent
        };
}
