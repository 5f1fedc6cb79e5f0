namespace Quanero.PluginManagement.Contracts.Constants;

/// <summary>
/// Canonical error codes carried inside plugin responses.
/// </summary>
public static class ResponseErrorCodes
{
    /// <summary>
    /// At least one font could not be processed but the handler was able to continue.
    /// </summary>
    public const string PartialFailure = "PARTIAL_FAILURE";

    /// <summary>
    /// The document has unsaved changes; the plugin must inform the user before retrying.
    /// </summary>
    public const string UnsavedDocument = "UNSAVED_DOCUMENT";

    /// <summary>
    /// An unhandled exception occurred in the handler.
    /// </summary>
    public const string UnexpectedError = "UNEXPECTED_ERROR";
}
