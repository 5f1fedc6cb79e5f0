using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Parses the stdout run-status marker block emitted for an elevated delete job
/// with multiple items. Each item emits either MTC_DELETE_OK:&lt;idx&gt; or
/// MTC_DELETE_FAILED:&lt;idx&gt; on its own line; this parser converts that block
/// into per-item DeleteResult entries so a single batch of N targets can be reported
/// item-by-item rather than as one all-or-nothing result.
/// </summary>
internal static class ElevatedDeleteStatusParser
{
    internal const string OkPrefix = "MTC_DELETE_OK:";
    internal const string FailedPrefix = "MTC_DELETE_FAILED:";

    /// <summary>
    /// Returns true only when every item index has a marker. Otherwise it returns false with an
    /// empty list, leaving the caller to report the batch another way.
    /// </summary>
    public static bool TryParsePerItemResults(
        string stdout,
        IReadOnlyList<DeleteItem> items,
        string? stderr,
        out List<DeleteResult> results)
    {
        results = new List<DeleteResult>();

        if (string.IsNullOrWhiteSpace(stdout) || items.Count == 0)
            return false;

        var statusByIndex = new Dictionary<int, bool>();
        // Splitting on both characters handles CRLF and LF output alike.
        var lines = stdout.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (var rawLine in lines)
        {
            var line = rawLine.Trim();
            // Other output lines, and markers without an integer index, are ignored.
            if (line.StartsWith(OkPrefix, StringComparison.Ordinal)
                && int.TryParse(line.AsSpan(OkPrefix.Length), out var okIndex))
            {
                // A repeated index keeps the last marker seen.
                statusByIndex[okIndex] = true;
            }
            else if (line.StartsWith(FailedPrefix, StringComparison.Ordinal)
                && int.TryParse(line.AsSpan(FailedPrefix.Length), out var failedIndex))
            {
                statusByIndex[failedIndex] = false;
            }
        }

        if (statusByIndex.Count == 0)
            return false;

        // stderr isn't tied to any item, so every failed item gets the same message.
        var failureMessage = string.IsNullOrEmpty(stderr)
            ? "Delete failed: path still exists"
            : $"Elevated operation failed: {stderr}";

        for (var i = 0; i < items.Count; i++)
        {
            if (!statusByIndex.ContainsKey(i))
                return false;
        }

        results = items
            .Select((item, index) => CreateDeleteResult(item, statusByIndex[index], failureMessage))
            .ToList();

        return true;
    }

    private static DeleteResult CreateDeleteResult(DeleteItem item, bool success, string failureMessage)
    {
        return new DeleteResult
        {
            Path = item.Path,
            Success = success,
            Error = success
                ? null
                : new ErrorInfo
                {
                    Code = FileSystemErrorCode.ElevationFailed.ToString(),
                    Message = failureMessage,
                },
        };
    }
}
