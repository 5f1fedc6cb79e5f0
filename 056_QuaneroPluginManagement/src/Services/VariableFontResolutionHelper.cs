using System.Text;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Helpers for collapsing AE binary cross-ref fragment entries.
/// </summary>
internal static class VariableFontResolutionHelper
{
	private static readonly string[] _preferredStyleSuffixes = ["Regular", "Roman"];

	/// <summary>
	/// Find length of matching prefix between two strings.
	/// </summary>
	internal static int CommonPrefixLength(string a, string b)
	{
		// Case-insensitive: "Inter" and "INTERVAR" give 5.
		var len = Math.Min(a.Length, b.Length);
		var i = 0;
		while (i < len && char.ToLowerInvariant(a[i]) == char.ToLowerInvariant(b[i]))
			i++;
		return i;
	}

	/// <summary>
	/// Derive a family name from a PS name by taking everything before the last
	/// separator and inserting spaces at camelCase/letter boundaries.
	/// "VariableFontTest-SpecificPS" → "Variable Font Test"
	/// "DFGirlStdWOptical-W3" → "DFGirl Std WOptical"
	/// </summary>
	internal static string DeriveFamilyNameFromPsName(string psName)
	{
		var stripped = psName;
		// Only the last dash segment is dropped. A space is added only at a lowercase-to-uppercase
		// boundary, so capital runs like "DFGirl" stay together.
		var lastSep = psName.LastIndexOf('-');
		if (lastSep > 0) stripped = psName[..lastSep];

		var sb = new StringBuilder(stripped.Length + 4);
		for (var i = 0; i < stripped.Length; i++)
		{
			var c = stripped[i];
			if (i > 0 && char.IsUpper(c) && char.IsLower(stripped[i - 1]))
				sb.Append(' ');
			sb.Append(c);
		}

		return sb.ToString();
	}

	/// <summary>
	/// Effective family for PS key: prefer the font's family, then strip
	/// weight/style suffixes before humanization (e.g. "Regular-Regular" → "Regular").
	/// </summary>
	internal static string GetEffectiveFamily(string psNameKey, InternalFontData font)
	{
		if (!string.IsNullOrEmpty(font.Family))
			return font.Family;

		var baseName = psNameKey;
		// Dynamic names are cut at the first underscore, and other names at the last dash.
		if (IsDynamicPsName(baseName))
		{
			var underscoreIdx = baseName.IndexOf('_');
			if (underscoreIdx > 0) baseName = baseName[..underscoreIdx];
		}
		else
		{
			var dashIdx = baseName.LastIndexOf('-');
			if (dashIdx > 0) baseName = baseName[..dashIdx];
		}

		return MessageParsingService.HumanizePsName(baseName);
	}

	/// <summary>
	/// Pick the best variable font entry, preferring:
	/// 1. Entries with actual MD5 checksums (hydrated in binary)
	/// 2. Static instances over dynamic instances
	/// 3. Regular/Roman style entries over other styles
	/// </summary>
	internal static KeyValuePair<string, InternalFontData> PickBestVariableFontEntry(
		List<KeyValuePair<string, InternalFontData>> entries)
	{
		// Ranks entries with an MD5 first, then static names, then by style score. Ties keep list
		// order, since OrderByDescending is stable. An empty list throws from First.
		var dataEntries = entries.Where(e => !string.IsNullOrEmpty(e.Value.Md5)).ToList();
		if (dataEntries.Count == 0)
			return entries.OrderByDescending(e => StylePreferenceScore(e.Key)).First();

		var staticEntries = dataEntries.Where(e => !IsDynamicPsName(e.Key)).ToList();

		if (staticEntries.Count > 0)
			return staticEntries.OrderByDescending(e => StylePreferenceScore(e.Key)).First();

		return dataEntries.OrderByDescending(e => StylePreferenceScore(e.Key)).First();
	}

	/// <summary>
	/// Dynamic/instance PS names contain an underscore and a digit (e.g. "_3").
	/// </summary>
	internal static bool IsDynamicPsName(string psName)
	{
		// Both checks cover the whole name and need not be adjacent, so "Font_Bold2" counts.
		return psName.Contains('_') && psName.Any(char.IsDigit);
	}

	private static int StylePreferenceScore(string psNameKey)
	{
		var lastDash = psNameKey.LastIndexOf('-');
		// Scores are 3 for a Regular or Roman suffix, 2 for no dash, and 0 otherwise.
		if (lastDash < 0) return 2;
		var suffix = psNameKey[(lastDash + 1)..];
		return _preferredStyleSuffixes.Any(preferred => suffix.Equals(preferred, StringComparison.OrdinalIgnoreCase))
			? 3
			: 0;
	}
}
