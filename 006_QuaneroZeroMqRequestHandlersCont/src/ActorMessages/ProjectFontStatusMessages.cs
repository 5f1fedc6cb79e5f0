using System.Collections.Generic;
using Quanero.Database.Contracts.Helpers;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Request to sync a project's font list (individual fonts/styles).
/// Replaces the entire font list for the given project asset.
/// </summary>
public class ProjectFontStatusRequest
{
    /// <summary>
    /// Type and Action are required. Every other property may be left unset.
    /// </summary>
    public required ProjectFontOperationType Type { get; init; }
    public required ProjectFontAction Action { get; init; }

    /// <summary>
    /// These lists have no defaults, so any of them is null, not empty, when omitted.
    /// </summary>
    public IList<string> FamilyIds { get; init; }
    public IList<string> StyleIds { get; init; }
    public IList<string> ListIds { get; init; }
    public string ListType { get; init; }

    /// <summary>
    /// This is plain text. If it goes through ToActivationType, null or unrecognised values become
    /// Permanent.
    /// </summary>
    public string ActivationType { get; init; }

    /// <summary>
    /// This is null when omitted. Each item must carry its own Md5.
    /// </summary>
    public IList<ProjectFontMd5Item> Fonts { get; init; }

    /// <summary>
    /// Dictionary containing font activation context metadata.
    /// Stored in the DocumentFontActivations.ActivationContext column.
    /// </summary>
    public Dictionary<string, string> ActivationContext
    {
        // This defaults to ActivationContextHelper.Empty. Each ProjectFontMd5Item also carries its
        // own separate context.
        get;
        init;
    } = ActivationContextHelper.Empty;

    /// <summary>
    /// Whether the request originates from the Project Fonts tab view.
    /// </summary>
    public bool? IsOnProjectFontsTab { get; init; }

    /// <summary>
    /// DocumentId (camelot assetId) sent by the plugin/AF5 to identify 
    /// the current document context, instead of utilizing Document.ActiveDocument?.DocumentId.
    /// </summary>
    public string AssetId { get; init; } = null;
}

/// <summary>
/// MD5 identifier for a font in a sync request.
/// Carries optional per-font context so the sync path can record activation events
/// with real Atomic IDs, PsName, and Is3pf flag (matching single activation path quality).
/// </summary>
public class ProjectFontMd5Item
{
    /// <summary>Font MD5 hash identifier</summary>
    public required string Md5 { get; init; }

    /// <summary>Font PostScript name (e.g. "MyriadPro-Regular")</summary>
    public string PsName { get; init; } = string.Empty;

    /// <summary>
    /// Font StyleId from plugin (sent by AF5 plugin)
    /// </summary>
    public string StyleId { get; init; } = string.Empty;

    /// <summary>
    /// Dictionary containing font activation context metadata.
    /// Stored in the DocumentFontActivations.ActivationContext column.
    /// </summary>
    public Dictionary<string, string> ActivationContext
    {
        get;
        init;
    } = ActivationContextHelper.Empty;
}
