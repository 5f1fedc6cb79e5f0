/*
 * Recognizes variable-font instances from PostScript names and reduces those names to a base name.
 * TryParseVariableInstance tries its patterns in a fixed order and returns the first hit:
 * single-axis suffixes, multi-axis CSS-style lists, value-before-tag forms, a trailing numeric
 * suffix, and finally a bare variable keyword. The numeric-suffix tier relies on StripToBaseName,
 * which removes an uppercase '+' prefix, an asterisk marker and then trailing segments.
 * IsVariableFontByXmpFilename checks a font file name instead of a PS name. The regexes are static
 * and source-generated, and no state is kept between calls.
 */
using System.Text.RegularExpressions;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Services;

public partial class VariableFontDetector : IVariableFontDetector
{
	/// <summary>
	/// These are the separators StripLastSegment cuts at. Parentheses count as separators alongside
	/// the hyphen, underscore and space.
	/// </summary>
	private static readonly char[] _separatorChars = ['-', '_', ' ', '(', ')'];

	/// <summary>
	/// Matches whitespace, then an axis word or tag, a hyphen and a number running to the end, so
	/// "Name Weight-50" gives the base "Name". The lazy base group still expands over earlier axis
	/// pairs when it needs to.
	/// </summary>
	[GeneratedRegex(@"^(.+?)[\s]+(Weight|Width|Slant|Optical\s*Size|wght|wdth|slnt|opsz|ital|GRAD)[-](-?\d+(?:\.\d+)?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase)]
	private static partial Regex SingleAxisSpaceSeparated();

	[GeneratedRegex(@"^(.+?)[-](Weight|Width|Slant|Optical\s*Size|wght|wdth|slnt|opsz|ital|GRAD)[-](-?\d+(?:\.\d+)?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase)]
	private static partial Regex SingleAxisHyphenSeparated();

	/// <summary>
	/// Only short tags are accepted here, with the value glued to the tag: "Name wght50" gives the
	/// base "Name".
	/// </summary>
	[GeneratedRegex(@"^(.+?)[\s]+(wght|wdth|slnt|opsz|ital|GRAD)(-?\d+(?:\.\d+)?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase)]
	private static partial Regex SingleAxisConcatenatedTagValue();

	[GeneratedRegex(@"(Weight|Width|Slant|Optical\s*Size|wght|wdth|slnt|opsz|ital|GRAD)[-](-?\d+(?:\.\d+)?)", RegexOptions.Compiled | RegexOptions.IgnoreCase)]
	private static partial Regex MultiAxisPattern();

	/// <summary>
	/// Case-sensitive, so the [A-Z]{2,4} fallback only takes uppercase tags such as "AB". In
	/// "Name300wght" it matches "300wght".
	/// </summary>
	[GeneratedRegex(@"(-?\d+(?:\.\d+)?)(wght|wdth|slnt|opsz|ital|GRAD|[A-Z]{2,4})", RegexOptions.Compiled)]
	private static partial Regex ValueBeforeAxisTag();

	[GeneratedRegex(@"[-]\d+(?:\.\d+)?$", RegexOptions.Compiled)]
	private static partial Regex EndsWithNumericSuffix();

	/// <summary>
	/// Matches "Variable" or "variable" anywhere, or "Var"/"VF" when it comes after a lowercase
	/// letter and is not followed by one. So "RobotoVF" matches and "Various" does not.
	/// </summary>
	[GeneratedRegex(@"[Vv]ariable|(?<=[a-z])Var(?=[^a-z]|$)|(?<=[a-z])VF(?=[^a-z]|$)", RegexOptions.Compiled)]
	private static partial Regex VariableKeywordInName();

	/// <summary>
	/// Matches the end of a file name before its extension: "Inter-VariableFont_opsz,wght.ttf",
	/// "RobotoVF.ttf" and "Roboto[wdth,wght].ttf" all match.
	/// </summary>
	[GeneratedRegex(@"([_-]?[Vv]ariable[Ff]ont[_-]?([a-zA-Z,]+)?|(?<=[a-z])VF|\[[a-zA-Z,]+\])\.\w+$", RegexOptions.Compiled)]
	private static partial Regex XmpVariableFontFilename();

	/// <summary>
	/// The first non-null result wins, so a name matched by an earlier pattern never reaches the
	/// later ones. Null is returned for blank input or when no rule applies.
	/// </summary>
	public VariableFontParseResult? TryParseVariableInstance(string psName)
	{
		if (string.IsNullOrWhiteSpace(psName))
			return null;

		// Tier 1: match on explicit axis-tag keywords
		var tier1Result = TryParseTier1AxisPatterns(psName);
		if (tier1Result is not null)
			return tier1Result;

		// Multi-axis CSS: "Name Weight-300 Width-88.5 Slant-0"
		var multi = TryParseMultiAxisPattern(psName);
		if (multi is not null)
			return multi;

		// Value-before-axis: "Name300wght", "Name88.5wdth"
		var valBefore = TryParseValueBeforeAxisPattern(psName);
		if (valBefore is not null)
			return valBefore;

		// Tier 3: trailing numeric suffix after a separator
		var tier3Result = TryParseTier3NumericSuffix(psName);
		if (tier3Result is not null)
			return tier3Result;

		// In this keyword-only fallback the name counts as variable, its base is the whole name,
		// and it is not a custom instance.
		return VariableKeywordInName().IsMatch(psName)
			? CreateVariableResult(psName, psName, isCustomInstance: false)
			: null;
	}

	/// <summary>
	/// Tier 1: Single-axis CSS-style suffixes -- "Name Weight-50", "Name wght-50", "Name wght50"
	/// </summary>
	private static VariableFontParseResult? TryParseTier1AxisPatterns(string psName)
	{
		var match = SingleAxisSpaceSeparated().Match(psName);
		if (match.Success)
		{
			var baseName = match.Groups[1].Value.Trim();
			// For "Name Weight-300 Width-88" the lazy base group becomes "Name Weight-300". That
			// still holds an axis pair, so null is returned here and the multi-axis parser later
			// yields the base "Name".
			if (MultiAxisPattern().IsMatch(baseName))
				return null;
			return CreateVariableResult(psName, baseName, isCustomInstance: true);
		}

		match = SingleAxisHyphenSeparated().Match(psName);
		if (match.Success)
		{
			var baseName = match.Groups[1].Value.Trim();
			return CreateVariableResult(psName, baseName, isCustomInstance: true);
		}

		match = SingleAxisConcatenatedTagValue().Match(psName);
		if (!match.Success)
			return null;

		var concatenatedBaseName = match.Groups[1].Value.Trim();
		return CreateVariableResult(psName, concatenatedBaseName, isCustomInstance: true);
	}

	/// <summary>
	/// Multi-axis CSS-style: "Name Weight-300 Width-88.5 Slant-0"
	/// </summary>
	private static VariableFontParseResult? TryParseMultiAxisPattern(string psName)
	{
		var matches = MultiAxisPattern().Matches(psName);
		if (matches.Count == 0)
			return null;

		var firstCssAxisStart = matches[0].Index;
		// The base is everything before the first pair, minus trailing separators. A name that
		// starts with a pair yields an empty base and therefore null.
		var baseName = psName.Substring(0, firstCssAxisStart).TrimEnd(' ', '-', '_');
		return !string.IsNullOrEmpty(baseName)
			? CreateVariableResult(psName, baseName, isCustomInstance: true)
			: null;
	}

	/// <summary>
	/// Value-before-axis with underscore/hyphen separator: "Name300wght"
	/// </summary>
	private static VariableFontParseResult? TryParseValueBeforeAxisPattern(string psName)
	{
		// Matches are scanned left to right, and the first one that is not spurious is used.
		var match = ValueBeforeAxisTag()
			.Matches(psName)
			.Cast<Match>()
			.FirstOrDefault(match => !IsSpuriousTn5902Match(psName, match));
		if (match is null)
			return null;

		var axisStart = match.Index;
		var baseStart = axisStart;
		// Walks back from the value's start to the nearest '_', '-' or space.
		while (baseStart > 0 && psName[baseStart - 1] != '_' &&
		       psName[baseStart - 1] != '-' && psName[baseStart - 1] != ' ')
		{
			baseStart--;
		}

		// The segment holding the value is dropped along with its separator: "Family_Name300wght"
		// gives "Family", while "Name300wght" has no separator and gives "Name".
		var baseName = baseStart > 0
			? psName.Substring(0, baseStart - 1)
			: psName.Substring(0, axisStart);
		baseName = baseName.TrimEnd(' ', '-', '_');

		// Bases shorter than three characters are rejected.
		return !string.IsNullOrEmpty(baseName) && baseName.Length >= 3
			? CreateVariableResult(psName, baseName, isCustomInstance: true)
			: null;
	}

	/// <summary>
	/// ValueBeforeAxisTag also matches non-axis trailing digits (e.g. ".TN5902").
	/// Real axis-value PS name matches require a standard axis tag (wght, wdth, etc.)
	/// or a four-letter tag. Shorter tags like TN are spurious unless the PS name
	/// uses an underscore separator.
	/// </summary>
	private static bool IsSpuriousTn5902Match(string psName, Match match)
	{
		if (match.Groups.Count < 3)
			return true;

		var tag = match.Groups[2].Value;
		if (IsStandardAxisTag(tag))
			return false;

		// A non-standard tag counts only when it has four letters or the name contains an
		// underscore. So "Font-12AB" is skipped and "Font_12AB" is kept.
		return !psName.Contains('_') && tag.Length < 4;
	}

	private static bool IsStandardAxisTag(string tag) =>
		tag.Equals("wght", StringComparison.OrdinalIgnoreCase) ||
		tag.Equals("wdth", StringComparison.OrdinalIgnoreCase) ||
		tag.Equals("slnt", StringComparison.OrdinalIgnoreCase) ||
		tag.Equals("opsz", StringComparison.OrdinalIgnoreCase) ||
		tag.Equals("ital", StringComparison.OrdinalIgnoreCase) ||
		tag.Equals("GRAD", StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Tier 3: Trailing numeric suffix -- "FontFamily-75" -> base "FontFamily"
	/// </summary>
	private VariableFontParseResult? TryParseTier3NumericSuffix(string psName)
	{
		var match = EndsWithNumericSuffix().Match(psName);
		if (!match.Success || !IsTier3NumericSuffixValid(psName, match))
			return null;

		var baseName = StripToBaseName(psName);
		// Returns null when stripping removed nothing, so the name is not treated as an instance.
		return baseName != psName
			? CreateVariableResult(psName, baseName, isCustomInstance: false)
			: null;
	}

	/// <summary>
	/// Blank input comes back unchanged. For example, "RobotoFlex-Bold-75" loses "-75" and then
	/// stripping stops before the style word, giving "RobotoFlex-Bold".
	/// </summary>
	public string StripToBaseName(string psName)
	{
		if (string.IsNullOrWhiteSpace(psName))
			return psName;

		var working = StripSubsetPrefix(psName);
		working = StripInstanceSuffixMarker(working);
		return IterativelyStripToBaseName(working);
	}

	private static string StripSubsetPrefix(string psName)
	{
		var prefixEnd = psName.IndexOf('+');
		// A '+' at index 1 to 6 marks a prefix to drop when every character before it is
		// uppercase: "ABCDEF+Roboto-Bold" becomes "Roboto-Bold". A leading '+' or a mixed-case
		// prefix is left alone.
		if (prefixEnd <= 0 || prefixEnd > 6)
			return psName;

		var prefix = psName[..prefixEnd];
		return prefix.All(char.IsUpper) ? psName[(prefixEnd + 1)..] : psName;
	}

	private static string StripInstanceSuffixMarker(string psName)
	{
		var asteriskIndex = psName.LastIndexOf('*');
		// Cuts the name at its last '*'. A '*' at index 0 leaves the name as it is.
		return asteriskIndex > 0 ? psName[..asteriskIndex] : psName;
	}

	/// <summary>
	/// Iteratively strip trailing segments until reaching a recognizable base name.
	/// But stop stripping if the next segment would be a style name (single word
	/// after a separator with no digits), which is part of the PS name, not a suffix.
	/// </summary>
	private static string IterativelyStripToBaseName(string psName)
	{
		var current = psName;
		var lastGoodName = current;

		while (true)
		{
			var stripped = StripLastSegment(current);
			if (stripped == current)
				break;

			if (ShouldStopSegmentStripping(current, stripped))
				break;

			current = stripped;

			// A cut that leaves fewer than three characters is undone: "AB 12" stays "AB 12"
			// instead of becoming "AB".
			if (current.Length < 3)
			{
				current = lastGoodName;
				break;
			}

			lastGoodName = current;
		}

		return current;
	}

	/// <summary>
	/// Determines whether stripping should stop because the next segment
	/// is a style name (pure alphabetic word after a separator) rather than
	/// an instance suffix (contains digits or axis-like patterns).
	/// </summary>
	private static bool ShouldStopSegmentStripping(string current, string stripped)
	{
		// stripped is current cut just before a separator, so this index holds that separator and
		// nextSegment is the text after it.
		var separatorChar = current[stripped.Length];
		var nextSegment = current[(stripped.Length + 1)..];

		if (separatorChar is not ('-' or '_') || nextSegment.Length <= 0)
			return false;

		// A segment that contains digits or other non-letters is always stripped.
		if (!nextSegment.All(char.IsLetter))
			return false;

		// Stripping stops only when no '-' or '_' is left in the remainder, which keeps one style
		// word, such as "Bold" in "RobotoFlex-Bold".
		return !stripped.Any(c => c is '-' or '_');
	}

	public bool IsVariableFontByXmpFilename(string? xmpFontFileName)
	{
		if (string.IsNullOrWhiteSpace(xmpFontFileName))
			return false;

		// Only the file name is tested, so directory names cannot trigger a match.
		var fileName = Path.GetFileName(xmpFontFileName);

		return XmpVariableFontFilename().IsMatch(fileName);
	}

	private static bool IsTier3NumericSuffixValid(string psName, Match numericSuffixMatch)
	{
		// A variable keyword anywhere in the name accepts any '-number' ending.
		if (VariableKeywordInName().IsMatch(psName))
			return true;

		var trimmedEnd = numericSuffixMatch.Index;
		while (trimmedEnd < psName.Length && psName[trimmedEnd] is '-' or '.')
		{
			trimmedEnd++;
		}

		if (trimmedEnd == 0)
			return false;

		var charBeforeSeparator = psName[trimmedEnd - 1];
		if (charBeforeSeparator is ' ' or '_')
			return true;

		if (charBeforeSeparator != '-')
			return false;

		// A decimal value such as "Name-88.5" is accepted.
		if (psName[trimmedEnd..].Contains('.'))
			return true;

		// Otherwise the text before the dash needs a separator of its own: "Font Family-75" passes
		// and "FontFamily-75" does not.
		var beforeDash = psName[..(trimmedEnd - 1)];
		return beforeDash.Contains('-') || beforeDash.Contains('_') || beforeDash.Contains(' ');
	}

	/// <summary>
	/// IsVariable is always true, and the caller decides whether the result is a custom instance.
	/// </summary>
	private static VariableFontParseResult CreateVariableResult(string originalPsName, string basePsName, bool isCustomInstance)
	{
		return new VariableFontParseResult
		{
			OriginalPsName = originalPsName,
			BasePsName = basePsName,
			IsVariable = true,
			IsCustomInstance = isCustomInstance
		};
	}

	private static string StripLastSegment(string name)
	{
		// Scans from the end and returns the text before the last separator. Index 0 is never
		// checked, so a leading separator is not cut.
		for (var i = name.Length - 1; i > 0; i--)
		{
			if (_separatorChars.Contains(name[i]))
			{
				return name[..i];
			}
		}

		return name;
	}
}
