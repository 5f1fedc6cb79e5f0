namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Request to clear all fonts from the system (cleanup operation)
/// </summary>
public sealed record CleanupAllFonts();

/// <summary>
/// Response for CleanupAllFonts request
/// </summary>
/// <param name="Success">Success</param>
/// <param name="FailedFontPaths">The font paths that failed</param>
public sealed record CleanupAllFontsResponse(
    bool Success,
    List<string> FailedFontPaths);
