/*
 * Carries, fixed at construction, the inputs of one font activation or deactivation: imported
 * flag, processing purpose, retry count, download path and PostScript name.
 */
using Quanero.Sync.Enums;

namespace Quanero.Sync.Helper;

public class FontActivationDeactivationContext(
    bool isImportedFont,
    ProcessingForEnum processingFor,
    int retryCount,
    string downloadPath,
    string postScriptName)
{
    public bool IsImportedFont { get; } = isImportedFont;

    public ProcessingForEnum ProcessingFor { get; } = processingFor;

    public int RetryCount { get; } = retryCount;

    public string DownloadPath { get; } = downloadPath;

    public string PostScriptName { get; } = postScriptName;
}
