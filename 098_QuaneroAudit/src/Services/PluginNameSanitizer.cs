/*
 * Maps raw plugin or sender names to display application names. It tries a case-insensitive exact
 * table, then ordered substring keys on the lowercased name, and for the one panel sender id falls
 * back to the document's file extension; anything unmatched is returned as given.
 */
namespace Quanero.Audit.Services;

public static class PluginNameSanitizer
{
	private const string ElectronPanelSenderId = "PANEL_ELECT_SBWIND";

	/// <summary>
	/// Order matters because the first key found inside the name wins; keys are lowercase to match
	/// the lowercased input.
	/// </summary>
	private static readonly (string Key, string Value)[] _containsMappings =
	[
		("incopy", "Adobe InCopy"),
		("indesign", "Adobe Indesign"),
		("illustrator", "Adobe Illustrator"),
		("aftereffects", "Adobe After Effects"),
		("photoshop", "Adobe Photoshop")
	];

	private static readonly Dictionary<string, string> _exactMappings = new Dictionary<string, string>
	(
		StringComparer.OrdinalIgnoreCase
	)
	{
		["keynotes"] = "Keynote",
		["pages"] = "Pages",
		["numbers"] = "Numbers"
	};

	private static readonly Dictionary<string, string> _extensionMappings = new Dictionary<string, string>
	(
		StringComparer.OrdinalIgnoreCase
	)
	{
		[".psd"] = "Adobe Photoshop",
		[".psb"] = "Adobe Photoshop",
		[".psdt"] = "Adobe Photoshop",
		[".key"] = "Keynote",
		[".pages"] = "Pages",
		[".numbers"] = "Numbers"
	};

	private const string AdobeInCopy = "Adobe InCopy";

	private const string AdobeIndesign = "Adobe Indesign";

	private const string AdobeIllustrator = "Adobe Illustrator";

	private const string AdobeAfterEffects = "Adobe After Effects";

	private const string AdobePhotoshop = "Adobe Photoshop";

	private const string AppKeynote = "Keynote";

	private const string AppPages = "Pages";

	private const string AppNumbers = "Numbers";

	public static string Sanitize(string rawPluginName)
	{
		return Sanitize(rawPluginName, null);
	}

	/// <summary>
	/// A name differing only in case from an exact key maps through the first table. A raw name
	/// containing a substring key, such as one ending in "_photoshop_panel", maps on the second
	/// check.
	/// </summary>
	public static string Sanitize(string rawPluginName, string documentName)
	{
		// Null, empty or whitespace input is returned unchanged, which also covers the
		// one-argument overload.
		if (string.IsNullOrWhiteSpace(rawPluginName))
		{
			return rawPluginName;
		}

		if (_exactMappings.TryGetValue(rawPluginName, out var exact))
		{
			return exact;
		}

		var lower = rawPluginName.ToLowerInvariant();
		foreach (var (key, value) in _containsMappings)
		{
			if (lower.Contains(value: key))
			{
				return value;
			}
		}

		// Only the panel sender id with a real document name reaches extension inference; an
		// unknown extension falls back to the raw name.
		if (IsElectronPanelSender(rawPluginName) && !string.IsNullOrWhiteSpace(documentName))
		{
			return InferFromDocumentExtension(documentName) ?? rawPluginName;
		}

		return rawPluginName;
	}

	private static bool IsElectronPanelSender(string sender)
	{
		return sender.Equals(
			value: ElectronPanelSenderId,
			comparisonType: StringComparison.OrdinalIgnoreCase
		);
	}

	private static string? InferFromDocumentExtension(string documentName)
	{
		// The extension includes its dot and keeps the file's case: "cover.PSD" gives ".PSD",
		// which matches the case-insensitive table; a name without an extension yields null.
		var ext = Path.GetExtension(documentName);
		if (string.IsNullOrEmpty(ext))
		{
			return null;
		}

		return !_extensionMappings.TryGetValue(
			key: ext,
			value: out var app
		)
			? null
			: app;
	}
}
