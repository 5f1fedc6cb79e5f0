/*
 * Finds the documents that an app, given by bundle ID, has open, and lists the fonts a document
 * uses, by running macOS command-line tools through the process helper. AppleScript run by
 * osascript returns POSIX paths of the front document or of all open documents, and each path is
 * kept only if File.Exists confirms it. Fonts come from the Spotlight attribute kMDItemFonts read
 * with mdls. When that yields nothing, mdimport re-indexes the file and mdls is asked once more.
 * Nothing is kept between calls beyond the injected helper and logger.
 */
using Microsoft.Extensions.Logging;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.IWorkIntegration.Services;

public class MacIWorkDocumentDetector : IWorkDocumentDetector
{
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<MacIWorkDocumentDetector> _logger;

    public MacIWorkDocumentDetector(IProcessHelper processHelper, ILogger<MacIWorkDocumentDetector> logger)
    {
        _processHelper = processHelper;
        _logger = logger;
    }

    /// <summary>
    /// Returns null when there is no front document. The font list can still be empty when
    /// Spotlight reports no fonts.
    /// </summary>
    public async Task<WorkDocumentInfo?> DetectCurrentDocumentAsync(string bundleId, CancellationToken cancellationToken = default)
    {
        var documentPath = await GetFrontDocumentPathAsync(bundleId, cancellationToken);
        if (string.IsNullOrEmpty(documentPath))
            return null;

        var fonts = await GetDocumentFontsAsync(documentPath, cancellationToken);
        var documentName = Path.GetFileName(documentPath);

        return new WorkDocumentInfo(documentPath, documentName, fonts);
    }

    public async Task<(string? DocumentPath, string? DocumentName)> DetectDocumentPathAsync(string bundleId, CancellationToken cancellationToken = default)
    {
        var documentPath = await GetFrontDocumentPathAsync(bundleId, cancellationToken);
        if (string.IsNullOrEmpty(documentPath))
            return (null, null);

        return (documentPath, Path.GetFileName(documentPath));
    }

    public async Task<List<string>> GetAllOpenDocumentPathsAsync(string bundleId, CancellationToken cancellationToken = default)
    {
        var escapedBundleId = EscapeAppleScriptString(bundleId);
        // The $$ raw string keeps single braces such as {} as literal AppleScript lists, and
        // double braces interpolate. The running check means a closed app yields empty output and
        // so an empty list. The per-document try skips documents that have no file.
        var script = $$"""
            if application id "{{escapedBundleId}}" is running then
              tell application id "{{escapedBundleId}}"
                set docList to {}
                repeat with d in documents
                  try
                    set end of docList to POSIX path of (get file of d)
                  end try
                end repeat
              end tell
              set AppleScript's text item delimiters to linefeed
              return docList as text
            end if
            """;

        var (exitCode, output, error) = await _processHelper.ExecProcessAsync(
            "/usr/bin/osascript",
            ["-e", script],
            cancellationToken: cancellationToken);

        // A nonzero exit and empty output both give an empty list. stderr is logged only when it
        // has text.
        if (exitCode != 0 || string.IsNullOrWhiteSpace(output))
        {
            if (!string.IsNullOrEmpty(error))
                _logger.LogDebug("osascript error getting all docs for {BundleId}: {Error}", bundleId, error);
            return [];
        }

        // The script returns the paths one per line
        var paths = output.Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Select(p => p.Trim())
            .Where(p => !string.IsNullOrEmpty(p) && File.Exists(p))
            .ToList();

        return paths;
    }

    public Task<List<string>> ExtractFontsAsync(string documentPath, CancellationToken cancellationToken = default)
    {
        return GetDocumentFontsAsync(documentPath, cancellationToken);
    }

    private async Task<string?> GetFrontDocumentPathAsync(string bundleId, CancellationToken cancellationToken)
    {
        // When no front document exists the script returns nothing, which gives empty output and
        // then null below.
        var script = $"tell application id \"{EscapeAppleScriptString(bundleId)}\" to if (exists front document) then return POSIX path of (get file of front document)";

        var (exitCode, output, error) = await _processHelper.ExecProcessAsync(
            "/usr/bin/osascript",
            ["-e", script],
            cancellationToken: cancellationToken);

        if (exitCode != 0 || string.IsNullOrWhiteSpace(output))
        {
            if (!string.IsNullOrEmpty(error))
                _logger.LogDebug("osascript error for {BundleId}: {Error}", bundleId, error);
            return null;
        }

        var path = output.Trim();
        return File.Exists(path) ? path : null;
    }

    /// <summary>
    /// Backslashes are doubled before quotes are escaped. Reversing the order would double the
    /// backslash just added for each quote. For example, a"b becomes a\"b, and null becomes an
    /// empty string.
    /// </summary>
    private static string EscapeAppleScriptString(string? value)
    {
        return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
    }

    private async Task<List<string>> GetDocumentFontsAsync(string documentPath, CancellationToken cancellationToken)
    {
        var fonts = await RunMdlsFontsAsync(documentPath, cancellationToken);

        // An empty result may only mean the file is not yet indexed. If the second mdls call is
        // still empty, an empty list is returned.
        if (fonts.Count == 0)
        {
            await RunMdimportAsync(documentPath, cancellationToken);
            fonts = await RunMdlsFontsAsync(documentPath, cancellationToken);
        }

        return fonts;
    }

    private async Task<List<string>> RunMdlsFontsAsync(string documentPath, CancellationToken cancellationToken)
    {
        var (exitCode, output, _) = await _processHelper.ExecProcessAsync(
            "/usr/bin/mdls",
            ["-name", "kMDItemFonts", documentPath],
            cancellationToken: cancellationToken);

        if (exitCode != 0 || string.IsNullOrWhiteSpace(output))
            return [];

        return ParseMdlsFontsOutput(output);
    }

    private async Task RunMdimportAsync(string documentPath, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Running mdimport for: {Path}", documentPath);
        // The exit code and output are ignored; the following mdls call shows whether indexing
        // helped.
        await _processHelper.ExecProcessAsync(
            "/usr/bin/mdimport",
            [documentPath],
            cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Expects mdls output of the form kMDItemFonts = ( "Helvetica", Arial ) with entries on
    /// separate lines. Any occurrence of "(null)" yields an empty list.
    /// </summary>
    internal static List<string> ParseMdlsFontsOutput(string output)
    {
        if (output.Contains("(null)"))
            return [];

        // The first '(' and the last ')' bound the list. A missing or misordered bracket gives an
        // empty list.
        var start = output.IndexOf('(');
        var end = output.LastIndexOf(')');

        if (start < 0 || end <= start)
            return [];

        var inner = output[(start + 1)..end];
        var fonts = new List<string>();

        foreach (var line in inner.Split('\n'))
        {
            // Traced: the line     "Helvetica Neue", is trimmed, loses its comma, and then has its
            // quotes stripped below, leaving Helvetica Neue. Blank lines end up empty and are
            // skipped.
            var trimmed = line.Trim().TrimEnd(',').Trim();

            if (trimmed.Length >= 2 && trimmed[0] == '"' && trimmed[^1] == '"')
                trimmed = trimmed[1..^1];

            if (!string.IsNullOrEmpty(trimmed))
                fonts.Add(trimmed);
        }

        // Ordinal case-insensitive sorting gives a stable order. Duplicates are kept.
        fonts.Sort(StringComparer.OrdinalIgnoreCase);
        return fonts;
    }
}
