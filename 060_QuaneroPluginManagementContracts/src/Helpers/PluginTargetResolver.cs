namespace Quanero.PluginManagement.Contracts.Helpers;

/// <summary>
/// Central registry for resolving cross-plugin message targets and identifying host types.
/// </summary>
public static class PluginTargetResolver
{
    // Registry schema: { SenderIdPrefix, HostType, TargetId }
    // TargetId is null for self-handling hosts that don't require a cross-plugin redirect.
    private static readonly (string Prefix, PluginHostType HostType, string TargetId)[] _registry = [
        ("PHOTOSHOP_PLUGIN_PS", PluginHostType.Photoshop, "PANEL_ELECT_SBWIND"),
        ("InDesign-Plugin-ID",  PluginHostType.InDesign,  null),
        ("InCopy-Plugin-IC",    PluginHostType.InCopy,    null),
        ("PAGES",               PluginHostType.IWork,     "PANEL_ELECT_SBWIND"),
        ("NUMBERS",             PluginHostType.IWork,     "PANEL_ELECT_SBWIND"),
        ("KEYNOTES",            PluginHostType.IWork,     "PANEL_ELECT_SBWIND")
    ];

    /// <summary>Dealer sender ID for SbWind/Photoshop activation flow.</summary>
    public const string PanelDealerIdPhotoshop = "PANEL_ELECT_SBWIND";

    /// <summary>
    /// Resolves the correct target dealer ID that owns the background CRUD DB actor for the given sender ID.
    /// Falls back to the provided sender ID if no specific mapping is found.
    /// </summary>
    public static string ResolveTarget(string senderId)
    {
        // Null returns an empty string; an empty id is returned unchanged.
        if (string.IsNullOrEmpty(senderId)) return senderId ?? string.Empty;

        // The first matching prefix wins, compared ordinally and case-sensitively; e.g. "PAGES-7"
        // resolves to "PANEL_ELECT_SBWIND".
        foreach (var (prefix, _, target) in _registry)
        {
            if (senderId.StartsWith(prefix, StringComparison.Ordinal))
            {
                // Self-handling hosts with a null target keep the sender's own id.
                return target ?? senderId;
            }
        }

        // Unregistered senders are their own target.
        return senderId;
    }

    /// <summary>
    /// Identifies the type of app host based on the sender ID prefix.
    /// </summary>
    public static PluginHostType IdentifyHost(string senderId)
    {
        if (string.IsNullOrEmpty(senderId)) return PluginHostType.Unknown;

        foreach (var (prefix, hostType, _) in _registry)
        {
            // Uses the same first-match order as ResolveTarget, so both methods agree on which
            // registry entry a sender hits.
            if (senderId.StartsWith(prefix, StringComparison.Ordinal))
            {
                return hostType;
            }
        }

        return PluginHostType.Unknown;
    }
}
