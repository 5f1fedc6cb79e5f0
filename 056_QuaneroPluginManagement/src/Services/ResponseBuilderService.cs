/*
 * Builds the client payloads for an opened document: a success response that groups the document's
 * fonts into report categories, and a one-line error response. For the success response, each
 * missing category is replaced by a pending or empty placeholder according to the response stage,
 * then sorted by name, given a status where needed, and combined into an active list and a
 * deduplicated full list. Any category error turns the success into a partial failure. The class
 * keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quanero.PluginManagement.Contracts.Models;
using PluginManagementClientModels = Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Services;

public static class ResponseBuilderService
{
    /// <summary>
    /// The category objects taken from p are sorted and changed in place, not copied, so the
    /// caller's instances reflect the new order and statuses after the call.
    /// </summary>
    public static SuccessResponse BuildDocumentOpenedSuccessResponse(DocumentOpenedResponseParams p)
    {
        var allFonts      = p.AllFontsInfo.Data;
        // Initial and intermediate responses are still in progress, so an absent category is
        // reported as pending rather than empty; after that, absence means nothing was found.
        bool isProcessing = p.IsInitialResponse || p.IsIntermediateResponse;

        // 7 categories for the success payload
        var technicalIssues = p.TechnicalIssuesInfo ?? (isProcessing ? FontInfo.Pending() : FontInfo.Empty());
        var autoActivated   = p.AutoActivatedInfo   ?? (isProcessing ? FontInfo.Pending() : FontInfo.Empty());
        // DeRelease is only observable at OpenDocument time (initial response).
        var deRelease       = p.DeReleaseInfo       ?? (p.IsInitialResponse ? FontInfo.Pending() : FontInfo.Empty());
        // PsConflicts is only computed at OpenDocument time; not sent in subsequent responses.
        var psConflicts     = p.PsConflictsInfo     ?? (p.IsInitialResponse ? PsConflictInfo.Pending() : PsConflictInfo.Empty());
        var missingAccess   = p.MissingAccessInfo   ?? (isProcessing ? MissingAccessInfo.Pending() : MissingAccessInfo.Empty());
        // Unlike the other categories, a supplied value is not used during initial or intermediate
        // responses; only a later response exposes the real incorrect-font list.
        var incorrectFonts  = (p.IsInitialResponse || p.IsIntermediateResponse)
                              ? FontInfo.Pending()
                              : (p.IncorrectProjectFontsInfo ?? FontInfo.Empty());
        var unavailable     = p.UnAvailableInfo ?? (isProcessing ? FontInfo.Pending() : FontInfo.Empty());

        // Sort each category independently
        technicalIssues.Data = technicalIssues.Data
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // The lambda assigns Status on each font object and returns it, so the same instances are
        // marked Active wherever else they are referenced.
        autoActivated.Data = autoActivated.Data
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .Select(f => { f.Status = "Active"; return f; })
            .ToList();

        deRelease.Data = deRelease.Data
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .ToList();

        psConflicts.Data = psConflicts.Data
            .OrderBy(g => g.PsName, StringComparer.OrdinalIgnoreCase)
            .ToList();

        missingAccess.Data = missingAccess.Data
            .OrderBy(g => g.AccessType, StringComparer.OrdinalIgnoreCase)
            .ToList();
        // Groups are sorted by access type first, and then the fonts inside each group are sorted
        // by display name, so the flattened list below follows both orders.
        foreach (var group in missingAccess.Data)
        {
            group.Fonts = group.Fonts
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .ToList();
        }
        // The flat list holds the missing-access fonts as single entries, so they can be
        // concatenated with the other per-font categories.
        var missingAccessFonts = missingAccess.Data.SelectMany(g => g.Fonts).ToList();

        incorrectFonts.Data = incorrectFonts.Data
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .ToList();

        unavailable.Data = unavailable.Data
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .Select(f => { f.Status = "Unavailable"; return f; })
            .ToList();

        // Each conflict group contributes only its first font to the combined list, and groups
        // with no fonts contribute nothing.
        var psConflictRepresentativeFonts = psConflicts.Data
            .Where(g => g.Fonts.Count > 0)
            .Select(g => g.Fonts[0])
            .ToList();

        // Conflicts are excluded by PostScript name rather than by font object, so every font
        // sharing a conflicting name is kept out of the active list.
        var psConflictPsNames = psConflicts.Data.Select(g => g.PsName).ToHashSet();

        // Fonts appearing in any report category must not be listed as Active
        // even if they also exist in the full font list.
        var categorizedFontIds = technicalIssues.Data
            .Concat(missingAccessFonts)
            .Concat(incorrectFonts.Data)
            .Concat(deRelease.Data)
            .Concat(unavailable.Data)
            .Concat(autoActivated.Data)
            .Select(f => f.PostScriptName)
            .ToHashSet();
        // Also exclude any fonts reported as PostScript name conflicts.
        categorizedFontIds.UnionWith(psConflictPsNames);

        // Fonts from the full font list that are not categorized are Active.
        var documentsFontsActive = allFonts
            .Where(f => !categorizedFontIds.Contains(f.PostScriptName))
            .Select(f => { f.Status = "Active"; return f; })
            .ToList();

        // Active fonts: auto-activated plus uncategorized fonts, sorted by display name.
        var sortedActiveFonts = autoActivated.Data
            .Concat(documentsFontsActive)
            .OrderBy(f => f.DisplayName, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // DocumentsFonts: all categorized fonts followed by the active fonts,
        // deduplicated by PostScriptName (first occurrence wins).
        var documentsFonts = technicalIssues.Data
            .Concat(missingAccessFonts)
            .Concat(psConflictRepresentativeFonts)
            .Concat(deRelease.Data)
            .Concat(incorrectFonts.Data)
            .Concat(unavailable.Data)
            .Concat(sortedActiveFonts)
            .DistinctBy(f => f.PostScriptName, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // A null FontVersionConflicts from the caller becomes an empty list, so the payload always
        // carries a list.
        var doc = new PluginManagementClientModels.DocumentOpenedResponse(
                    p.DocumentName,
                    p.DocumentPath,
                    new PluginManagementClientModels.FontData
                    {
                        DocumentsFonts      = new FontInfo(documentsFonts),
                        TechnicalIssues     = technicalIssues,
                        MissingAccess       = missingAccess,
                        IncorrectProjectFonts = incorrectFonts,
                        AutoActivated       = autoActivated,
                        PsConflicts         = psConflicts,
                        DeRelease           = deRelease,
                        UnAvailable         = unavailable,
            FontVersionConflicts = p.FontVersionConflicts ?? new List<FontVersionConflictEntry>()
                    }
                );
        doc.ProjectInfo = p.ProjectInfo;
        doc.DocumentId = p.DocumentId;

        // For example, if only the unavailable category reports an error, the response still
        // carries all document data but is flagged as a partial failure. The version-conflict list
        // is not part of this check.
        bool isPartialErrorSuccessResponse = p.AllFontsInfo.Error.HasValue
                || technicalIssues.Error.HasValue
                || autoActivated.Error.HasValue
                || deRelease.Error.HasValue
                || psConflicts.Error.HasValue
                || missingAccess.Error.HasValue
                || incorrectFonts.Error.HasValue
                || unavailable.Error.HasValue;

        var successResponse = new SuccessResponse(doc, p.Message)
        {
            Host = p.Host
        };

        // The response stays a success, and the error code only tells the client that some
        // categories may be incomplete.
        if (isPartialErrorSuccessResponse)
            successResponse.ErrorCode = "PARTIAL_FAILURE";

        return successResponse;
    }

    /// <summary>
    /// Builds a single message string from its parts. For example, operation "scan", message
    /// "timeout", path "/x/a.indd" and count 3 give "Failed during scan: timeout | Document: a.indd
    /// | Fonts: 3".
    /// </summary>
    public static PluginManagementClientModels.ErrorResponse GetFailureResponse(
        string operation,
        string message,
        string? documentPath = null,
        int? fontCount = null)
    {
        var messageParts = new List<string>
        {
            $"Failed during {operation}: {message}"
        };

        // Only the file name of the path is shown, and a null or empty path adds no part.
        if (!string.IsNullOrEmpty(documentPath))
            messageParts.Add($"Document: {Path.GetFileName(documentPath)}");

        // A count of zero is still reported, because only a missing value is skipped.
        if (fontCount.HasValue)
            messageParts.Add($"Fonts: {fontCount.Value}");

        return new PluginManagementClientModels.ErrorResponse(string.Join(" | ", messageParts), "");
    }
}
