/*
 * Recovers variable fonts that were reported unavailable, merges duplicate variable-font entries,
 * and fills in missing MD5s from installed-font metadata, all by editing the shared font
 * dictionaries in place. The rescue path first syncs flags, then builds a map from PostScript-name
 * root to a resolved variable donor and uses it to lift matching items out of
 * _pendingUnAvailableInfo. The two lookup dictionaries are updated to point at the donor or at a
 * copy built from it. Deduplication runs two grouping passes, by MD5 and then by effective family,
 * and removes the losers from both maps. The installed-fonts fallback builds a name query, runs
 * the PS-name and family lookups concurrently, then resolves each font by PS name before trying
 * its family.
 */
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.Mappers;
using Quanero.HelperServiceBridge.Contracts;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using Quanero.PluginManagement.Contracts;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Interfaces;
using Quanero.PluginManagement.Services;
using Quanero.ZeroMqDealer.Contracts.ActorMessages;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
	private void SyncAndRescueUnavailableVariableFonts(
		Dictionary<string, Contracts.Models.InternalFontData> allFontsForPlugin,
		Dictionary<string, Contracts.Models.InternalFontData> fontsByPostScriptName)
	{
		// The flag sync runs before the rescue pass, which reads each item's IsVariable flag.
		SyncVariableFlagToUnavailableFonts(allFontsForPlugin);
		RescueVariableSiblingsFromUnavailable(allFontsForPlugin, fontsByPostScriptName);
	}

	private void RescueVariableSiblingsFromUnavailable(
		Dictionary<string, Contracts.Models.InternalFontData> allFontsForPlugin,
		Dictionary<string, Contracts.Models.InternalFontData> fontsByPostScriptName)
	{
		// The null-conditional covers both a null info object and a null Data list, so either one,
		// or an empty list, ends the pass with nothing changed.
		if (_pendingUnAvailableInfo?.Data == null || _pendingUnAvailableInfo.Data.Count == 0)
		{
			return;
		}

		// Keys compare case-insensitively. Only variable fonts that already have an MD5 can act as
		// donors.
		var resolvedVariableByRoot = new Dictionary<string, Contracts.Models.InternalFontData>(StringComparer.OrdinalIgnoreCase);
		foreach (var resolved in allFontsForPlugin.Values)
		{
			if (!resolved.IsVariable || string.IsNullOrEmpty(resolved.Md5))
			{
				continue;
			}

			var psRoot = FontDataService.ExtractPsNameRoot(resolved.PostScriptName);
			// The first resolved font seen for a root wins. A later sibling with the same root
			// never replaces it, so the donor depends on the dictionary's enumeration order.
			if (!string.IsNullOrEmpty(psRoot) && !resolvedVariableByRoot.ContainsKey(psRoot))
			{
				resolvedVariableByRoot[psRoot] = resolved;
			}
		}

		// With no donor, no unavailable item can match, so the list and its Count stay as they
		// are.
		if (resolvedVariableByRoot.Count == 0)
		{
			return;
		}

		// ToList forces the rescue calls, which change the dictionaries, to finish before any item
		// is removed, so Data is never changed while Where is still reading it.
		var rescued = _pendingUnAvailableInfo.Data
			.Where(item => TryRescueUnavailableVariableFontItem(item, resolvedVariableByRoot, fontsByPostScriptName, allFontsForPlugin))
			.ToList();

		foreach (var item in rescued)
		{
			_pendingUnAvailableInfo.Data.Remove(item);
		}

		// Count is resynced after every pass, even when nothing was removed.
		_pendingUnAvailableInfo.Count = _pendingUnAvailableInfo.Data.Count;

		if (rescued.Count > 0)
		{
			Logger.Info(
				"[VAR-FONT-RESCUE] Rescued {0} variable font named instance(s) from unavailable",
				rescued.Count);
		}
	}

	private bool TryRescueUnavailableVariableFontItem(
		Contracts.Models.FontItem item,
		IReadOnlyDictionary<string, Contracts.Models.InternalFontData> resolvedVariableByRoot,
		Dictionary<string, Contracts.Models.InternalFontData> fontsByPostScriptName,
		Dictionary<string, Contracts.Models.InternalFontData> allFontsForPlugin)
	{
		// Only variable items that still lack an MD5 can be rescued. Items that already have an
		// MD5 stay unavailable.
		if (!item.IsVariable || !string.IsNullOrEmpty(item.Md5))
		{
			return false;
		}

		var psRoot = FontDataService.ExtractPsNameRoot(item.PostScriptName);
		// A root with no donor from a resolved sibling leaves the item unavailable.
		if (string.IsNullOrEmpty(psRoot) || !resolvedVariableByRoot.TryGetValue(psRoot, out var donor))
		{
			return false;
		}

		Logger.Info(
			"[VAR-FONT-RESCUE] Rescuing '{0}' from unavailable using sibling '{1}' (MD5={2})",
			item.PostScriptName,
			donor.PostScriptName,
			donor.Md5);

		// A case-insensitive name match means the donor is the same font, so it is reused
		// directly. Any other sibling gets a new copy under the item's own name.
		if (string.Equals(donor.PostScriptName, item.PostScriptName, StringComparison.OrdinalIgnoreCase))
		{
			RescueUnavailableFontWithSamePsName(item, donor, fontsByPostScriptName, allFontsForPlugin);
			return true;
		}

		RescueUnavailableFontWithRestoredCopy(item, donor, fontsByPostScriptName, allFontsForPlugin);
		return true;
	}

	private void RescueUnavailableFontWithSamePsName(
		Contracts.Models.FontItem item,
		Contracts.Models.InternalFontData donor,
		Dictionary<string, Contracts.Models.InternalFontData> fontsByPostScriptName,
		Dictionary<string, Contracts.Models.InternalFontData> allFontsForPlugin)
	{
		// The PS-name lookup now points at the donor instance itself. allFontsForPlugin is not
		// changed here and is read only to log whether its entry is the same object.
		fontsByPostScriptName[item.PostScriptName] = donor;
		allFontsForPlugin.TryGetValue(item.PostScriptName, out var existingPanelEntry);

		// RuntimeHelpers.GetHashCode gives identity hashes, so the two refs match only for one
		// shared instance. A missing panel entry logs 0.
		Logger.Info(
			"[VAR-FONT-RESCUE] same-name reuse PsName='{0}' donorRef={1} panelRef={2} sameRef={3}",
			item.PostScriptName,
			RuntimeHelpers.GetHashCode(donor),
			existingPanelEntry != null ? RuntimeHelpers.GetHashCode(existingPanelEntry) : 0,
			ReferenceEquals(donor, existingPanelEntry));
		LogFontDisplayMetadata("rescue-donor", donor);
		if (existingPanelEntry != null && !ReferenceEquals(donor, existingPanelEntry))
		{
			LogFontDisplayMetadata("rescue-panel-entry", existingPanelEntry);
		}
	}

	private static void RescueUnavailableFontWithRestoredCopy(
		Contracts.Models.FontItem item,
		Contracts.Models.InternalFontData donor,
		Dictionary<string, Contracts.Models.InternalFontData> fontsByPostScriptName,
		Dictionary<string, Contracts.Models.InternalFontData> allFontsForPlugin)
	{
		// The copy keeps the unavailable item's own PostScriptName and Face, takes MD5, Family and
		// Foundry from the donor, and is always marked variable.
		var restored = new Contracts.Models.InternalFontData
		{
			PostScriptName = item.PostScriptName,
			Md5 = donor.Md5,
			Family = donor.Family,
			Face = item.Face,
			IsVariable = true,
			OriginalPsName = item.PostScriptName,
			Foundry = donor.Foundry
		};
		ApplyRescuedCatalogMetadataFromDonor(restored, donor);

		// Both maps are overwritten under the item's name, so the copy replaces any earlier entry
		// for that name in either map.
		fontsByPostScriptName[item.PostScriptName] = restored;
		allFontsForPlugin[item.PostScriptName] = restored;
	}

	/// <summary>
	/// Picks fonts that have an MD5 but were never flagged variable.
	/// </summary>
	private static bool MayBeUndetectedVariableFontWithMd5(Contracts.Models.InternalFontData font)
		=> !font.IsVariable && !string.IsNullOrEmpty(font.Md5);

	private string ExtractVariableFontRoot(string psName)
	{
		// If the name does not parse as a variable instance, the full name is returned as its own
		// root.
		var parsed = _variableFontDetector.TryParseVariableInstance(psName);
		return parsed == null ? psName : parsed.BasePsName;
	}

	private void LogVariableFontDetectionSummary(Dictionary<string, Contracts.Models.InternalFontData> allFontsForPlugin)
	{
		// The MD5 and Family counts below only count variable fonts, so each is at most this
		// total.
		var totalVariableCount = allFontsForPlugin.Values.Count(f => f.IsVariable);
		if (totalVariableCount == 0)
		{
			Logger.Debug("[VAR-FONT-SUMMARY] No variable fonts detected");
			return;
		}

		var withMd5Count = allFontsForPlugin.Values.Count(f => f.IsVariable && !string.IsNullOrEmpty(f.Md5));
		var withFamilyCount = allFontsForPlugin.Values.Count(f => f.IsVariable && !string.IsNullOrEmpty(f.Family));

		Logger.Info(
			"[VAR-FONT-SUMMARY] Total variable fonts: {0} (withMd5={1}, withFamily={2})",
			totalVariableCount, withMd5Count, withFamilyCount);
	}

	/// <summary>
	/// Merges sibling entries that describe the same logical variable family.
	/// Groups by Md5 first, then by the effective family name as a fallback.
	/// </summary>
	private void DeduplicateVariableFontEntries(
		Dictionary<string, Contracts.Models.InternalFontData> allFonts,
		Dictionary<string, Contracts.Models.InternalFontData> missingFonts)
	{
		// Phase 1: merge by Md5 (exact font binary match).
		CollapseDuplicateVariableFontGroups(
			allFonts,
			missingFonts,
			allFonts
				.Where(kvp => kvp.Value.IsVariable && !string.IsNullOrEmpty(kvp.Value.Md5))
				.GroupBy(kvp => kvp.Value.Md5!, StringComparer.OrdinalIgnoreCase)
				.Where(g => g.Count() > 1),
			(removedKey, groupKey, keptKey) => Logger.Info(
				"[VAR-FONT-DEDUP-MD5] Removed duplicate '{0}' (MD5 '{1}'), keeping '{2}'",
				removedKey, groupKey, keptKey));

		// Phase 2: merge by effective family.
		CollapseDuplicateVariableFontGroups(
			allFonts,
			missingFonts,
			allFonts
				.Where(kvp => kvp.Value.IsVariable)
				.GroupBy(
					kvp => VariableFontResolutionHelper.GetEffectiveFamily(kvp.Key, kvp.Value),
					StringComparer.OrdinalIgnoreCase)
				.Where(g => g.Count() > 1),
			(removedKey, groupKey, keptKey) => Logger.Info(
				"[VAR-FONT-DEDUP] Removed duplicate '{0}' (family '{1}'), keeping '{2}'",
				removedKey, groupKey, keptKey));
	}

	/// <summary>
	/// For each group with more than one entry, PickBestVariableFontEntry picks one entry to keep
	/// and every other key is removed from allFonts and, when given, from missingFonts. Each group
	/// query is enumerated only inside this loop. GroupBy reads all of allFonts on first
	/// enumeration, so later removals do not disturb it, and the family pass is built from what the
	/// MD5 pass leaves.
	/// </summary>
	private static void CollapseDuplicateVariableFontGroups(
		Dictionary<string, Contracts.Models.InternalFontData> allFonts,
		Dictionary<string, Contracts.Models.InternalFontData>? missingFonts,
		IEnumerable<IGrouping<string, KeyValuePair<string, Contracts.Models.InternalFontData>>> duplicateGroups,
		Action<string, string, string> logRemoved)
	{
		foreach (var group in duplicateGroups)
		{
			var entries = group.ToList();
			var best = VariableFontResolutionHelper.PickBestVariableFontEntry(entries);
			// Keys compare ordinally, so only the exact kept key survives.
			foreach (var removedKey in entries.Where(e => e.Key != best.Key).Select(e => e.Key))
			{
				allFonts.Remove(removedKey);
				missingFonts?.Remove(removedKey);
				logRemoved(removedKey, group.Key, best.Key);
			}
		}
	}

	/// <summary>
	/// The post-catalog pass requires a variable row for every font, whatever the font's own flag.
	/// </summary>
	private Task QueryInstalledFontsForUnresolvedFontsAsync(List<Contracts.Models.InternalFontData> fonts)
		=> TryInstalledFontsFallbackCoreAsync(
			fonts,
			ResolveFamilyName,
			"POST-CATALOG-DB",
			requireVariablePsMatch: true,
			resolvedLogSuffix: " (post-catalog)");

	private async Task TryInstalledFontsFallbackCoreAsync(
		List<Contracts.Models.InternalFontData> fonts,
		Func<Contracts.Models.InternalFontData, string?> getFamilyName,
		string logTag,
		bool requireVariablePsMatch,
		string resolvedLogSuffix)
	{
		var query = BuildInstalledFontsFallbackQuery(fonts, getFamilyName);
		// No PS names and no family names means there is nothing to query, and no request is sent.
		if (query.PsNames.Count == 0 && query.FamilyNames.Count == 0)
		{
			return;
		}

		Logger.Info(
			"[{0}] Querying InstalledFontsMetaData: {1} PS name(s), {2} family name(s)",
			logTag,
			query.PsNames.Count,
			query.FamilyNames.Count);
		// Any failure in the fetch or the resolve is logged and swallowed. Fonts resolved before
		// the failure keep their new values.
		try
		{
			var (psResults, familyResults) = await FetchInstalledFontsMetaDataAsync(query.PsNames, query.FamilyNames);
			var resolved = ResolveFontsFromInstalledFontsMetaData(
				fonts,
				query.FontFamilyNames,
				psResults,
				familyResults,
				requireVariablePsMatch);
			Logger.Info("[{0}] Resolved {1}/{2} font(s) via InstalledFontsMetaData{3}", logTag, resolved, fonts.Count, resolvedLogSuffix);
		}
		catch (Exception ex)
		{
			Logger.Warning(ex, "[{0}] InstalledFontsMetaData fallback failed", logTag);
		}
	}

	private static InstalledFontsFallbackQuery BuildInstalledFontsFallbackQuery(
		List<Contracts.Models.InternalFontData> fonts,
		Func<Contracts.Models.InternalFontData, string?> getFamilyName)
	{
		// Ordinal sets drop names that are exact repeats, but keep names that differ only in case.
		// fontFamilyNames records each font's family for the later family lookup.
		var psNames = new HashSet<string>(StringComparer.Ordinal);
		var familyNames = new HashSet<string>(StringComparer.Ordinal);
		var fontFamilyNames = new Dictionary<Contracts.Models.InternalFontData, string>();
		foreach (var font in fonts)
		{
			if (!string.IsNullOrEmpty(font.PostScriptName))
			{
				psNames.Add(font.PostScriptName);
			}

			var familyName = getFamilyName(font);
			if (!string.IsNullOrEmpty(familyName))
			{
				familyNames.Add(familyName);
				fontFamilyNames[font] = familyName;
			}
		}

		return new InstalledFontsFallbackQuery(psNames, familyNames, fontFamilyNames);
	}

	private async Task<(
		Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>> psResults,
		Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>> familyResults)>
		FetchInstalledFontsMetaDataAsync(HashSet<string> psNames, HashSet<string> familyNames)
	{
		var psResults = new Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>>();
		var familyResults = new Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>>();

		// Both requests start before either is awaited, so they run at the same time, each with a
		// 10-second limit. An empty name set skips its request.
		var psTask = psNames.Count > 0
			? _batchedMetadataFetcher.FetchInstalledFontsByPsNamesAsync(psNames.ToArray(), TimeSpan.FromSeconds(10))
			: null;
		var familyTask = familyNames.Count > 0
			? _batchedMetadataFetcher.FetchInstalledFontsByFamilyNamesAsync(familyNames.ToArray(), TimeSpan.FromSeconds(10))
			: null;

		if (psTask is not null)
		{
			var psResponse = await psTask;
			// A response with an exception keeps the empty dictionary, so every lookup against it
			// misses and the font falls through.
			if (psResponse.Exception == null)
			{
				psResults = psResponse.MetaDataByPsName;
			}
		}

		if (familyTask is not null)
		{
			var familyResponse = await familyTask;
			if (familyResponse.Exception == null)
			{
				familyResults = familyResponse.MetaDataByFamilyName;
			}
		}

		return (psResults, familyResults);
	}

	private int ResolveFontsFromInstalledFontsMetaData(
		List<Contracts.Models.InternalFontData> fonts,
		Dictionary<Contracts.Models.InternalFontData, string> fontFamilyNames,
		Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>> psResults,
		Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>> familyResults,
		bool requireVariablePsMatch)
	{
		var resolved = 0;
		foreach (var font in fonts)
		{
			// Fonts that already have an MD5 are skipped and not counted, so the total is the
			// number newly resolved.
			if (!string.IsNullOrEmpty(font.Md5))
			{
				continue;
			}

			// A variable font always requires a variable row, even when the caller does not.
			var requireVariableMatch = requireVariablePsMatch || font.IsVariable;

			// The family lookup runs only when the PS-name lookup fails.
			if (TryResolveFromPsName(font, psResults, requireVariableMatch))
			{
				resolved++;
				continue;
			}

			if (TryResolveFromFamilyName(font, fontFamilyNames, familyResults, requireVariableMatch))
			{
				resolved++;
			}
		}

		return resolved;
	}

	private static bool TryResolveFromPsName(
		Contracts.Models.InternalFontData font,
		Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>> psResults,
		bool requireVfMatch)
	{
		if (string.IsNullOrEmpty(font.PostScriptName)
			|| !psResults.TryGetValue(font.PostScriptName, out var psRows))
		{
			return false;
		}

		var bestRow = PickBestInstalledPsRow(psRows, requireVfMatch);
		if (bestRow is null)
		{
			return false;
		}

		ApplyInstalledFontsPsRow(font, bestRow);
		return true;
	}

	private static Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData? PickBestInstalledPsRow(
		List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData> rows,
		bool requireVfMatch)
	{
		// When a variable match is required, only accept variable rows.
		if (requireVfMatch)
		{
			// With no variable row this returns null and the font stays unresolved.
			return rows.FirstOrDefault(r => r.IsVariable);
		}

		// Prefers a variable row and otherwise takes the first row. The result is null only for an
		// empty list.
		return rows.FirstOrDefault(r => r.IsVariable) ?? rows.FirstOrDefault();
	}

	private static void ApplyInstalledFontsPsRow(
		Contracts.Models.InternalFontData font,
		Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData bestRow)
	{
		var bestMeta = InstalledFontsMetaDataToFontMetaDataMapper.MapToFontMetaData(bestRow);
		// The MD5 is overwritten from the mapped row before enrichment runs.
		font.Md5 = bestMeta.FontMd5;
		if (bestRow.IsVariable)
		{
			// Only promote to variable, never demote a known-variable entry.
			font.IsVariable = true;
		}
		EnrichFontFromMetadata(font, bestMeta);
	}

	private bool TryResolveFromFamilyName(
		Contracts.Models.InternalFontData font,
		Dictionary<Contracts.Models.InternalFontData, string> fontFamilyNames,
		Dictionary<string, List<Quanero.Database.Contracts.Models.Unified.InstalledFontsMetaData>> familyResults,
		bool strictIsVariable = true)
	{
		// A font with no recorded family, a family missing from the results, or an empty row list
		// is left unresolved.
		if (!fontFamilyNames.TryGetValue(font, out var familyName)
			|| !familyResults.TryGetValue(familyName, out var rows)
			|| rows.Count == 0)
		{
			return false;
		}

		var bestRow = PickBestFamilyRow(font, rows, strictIsVariable);
		if (bestRow is null)
		{
			return false;
		}

		var meta = InstalledFontsMetaDataToFontMetaDataMapper.MapToFontMetaData(bestRow);
		// The face is saved before enrichment. If it was empty, any Face set by the enrichment is
		// cleared to null, so a family-level match never gives a font a face it lacked.
		var preservedFace = font.Face;
		font.Md5 = meta.FontMd5;
		if (bestRow.IsVariable)
		{
			// Only promote to variable, never demote a known-variable entry.
			font.IsVariable = true;
		}
		EnrichFontFromMetadata(font, meta);
		if (string.IsNullOrEmpty(preservedFace))
		{
			font.Face = null;
		}

		// The log prefers OriginalPsName, so rescued copies show the name they were requested
		// under.
		Logger.Info(
			"[VAR-FONT-DB] Resolved '{0}' via family '{1}' (MD5={2})",
			font.OriginalPsName ?? font.PostScriptName,
			familyName,
			font.Md5);
		return true;
	}
}
