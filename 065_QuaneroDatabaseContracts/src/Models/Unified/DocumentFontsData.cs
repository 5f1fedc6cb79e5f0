namespace Quanero.Database.Contracts.Models.Unified;

using System;

/// <summary>
/// Optional PSName variation hints for same-PSName font material (e.g. 3PF multi-file same PSName, or 3PF/user-local PSName variations).
/// Callers should supply only what they know from context; remaining dimensions use defaults.
/// </summary>
public sealed class DocumentFontsVariationHint
{
    /// <summary>
    /// Font PostScript name.
    /// </summary>
    public required string PsName { get; init; }

    /// <summary>
    /// Font md5 content hash for variation isolation.
    /// </summary>
    public required string FontMd5 { get; init; }

    /// <summary>
    /// Whether the font is from a third party font foundry.
    /// </summary>
    public bool Is3pf { get; init; }

    /// <summary>
    /// Style id if known (optional).
    /// </summary>
    public string StyleId { get; init; } = string.Empty;
}

/// <summary>
/// One row per font reference found in a document, as seen by one app, with a flag for whether the
/// font was missing.
/// </summary>
public class DocumentFontsData
{
    /// <summary>
    /// This constructor takes an explicit Id, as when reloading a stored row. The other constructor
    /// derives the Id through GenerateId.
    /// </summary>
    public DocumentFontsData(
        string id,
        string docId,
        string docPath,
        string docMd5,
        string psName,
        string appName,
        string appVersion,
        bool foundMissing,
        string appId,
        bool eligibleForDeactivation = true,
        string fontMd5 = "",
        string styleId = "",
        bool is3pf = false
    )
    {
        Id = id;
        DocId = docId;
        DocPath = docPath;
        DocMd5 = docMd5;
        PsName = psName;
        AppName = appName;
        AppVersion = appVersion;
        // True when the document referenced the font but it was not found against the OS.
        FoundMissing = foundMissing;
        AppId = appId;
        EligibleForDeactivation = eligibleForDeactivation;
        // fontMd5, styleId and is3pf are not part of the generated Id, so variations of one PSName
        // in the same document and app share a single Id.
        FontMd5 = fontMd5;
        StyleId = styleId;
        Is3pf = is3pf;
    }

    public string Id { get; }
    public string DocId { get; }
    public string DocPath { get; }
    public string DocMd5 { get; }
    public string PsName { get; }
    public string AppName { get; }
    public string AppVersion { get; }
    public bool FoundMissing { get; }
    /// <summary>
    /// Platform pid of the app that reported the document.
    /// </summary>
    public string AppId { get; }
    public bool EligibleForDeactivation { get; }
    public string FontMd5 { get; }
    public string StyleId { get; }

    /// <summary>
    /// Whether the font is from a third party font foundry.
    /// </summary>
    public bool Is3pf { get; }

    /// <summary>
    /// Constructor that derives the ID from the document, app and font name.
    /// </summary>
    /// <param name="docId">Document identifier.</param>
    /// <param name="docPath">Document path.</param>
    /// <param name="docMd5">Document md5.</param>
    /// <param name="psName">Font name identifier.</param>
    /// <param name="appName">Platform identifier.</param>
    /// <param name="appVersion">Version identifier.</param>
    /// <param name="foundMissing">Whether a referenced font is missing in the document measured against the OS.</param>
    /// <param name="appId">Platform pid.</param>
    /// <param name="eligibleForDeactivation">Indicates whether the font reference is eligible for deactivation.</param>
    /// <param name="fontMd5">Font md5 content hash for variation isolation.</param>
    /// <param name="styleId">Style identifier.</param>
    /// <param name="is3pf">Whether the font is from a third party font foundry.</param>
    public DocumentFontsData(
        string docId,
        string docPath,
        string docMd5,
        string psName,
        string appName,
        string appVersion,
        bool foundMissing,
        string appId,
        bool eligibleForDeactivation = true,
        string fontMd5 = "",
        string styleId = "",
        bool is3pf = false
    )
        : this(
            GenerateId(docId, appId, psName),
            docId,
            docPath,
            docMd5,
            psName,
            appName,
            appVersion,
            foundMissing,
            appId,
            eligibleForDeactivation,
            fontMd5,
            styleId,
            is3pf
        ) { }

    /// <summary>
    /// Joins the three parts with underscores, so "doc1", "42", "Helvetica" gives
    /// "doc1_42_Helvetica". The separator is not escaped, so ("a_b", "c", "d") and ("a", "b_c",
    /// "d") both give "a_b_c_d". A null part renders as an empty segment.
    /// </summary>
    public static string GenerateId(string docId, string appId, string psName)
    {
        return $"{docId}_{appId}_{psName}";
    }
}
