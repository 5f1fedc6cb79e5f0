/*
 * Turns a free-text family name into one variable-font match by sending search requests to a
 * Discovery service. ResolveVariableFontMatchAsync trims the input and builds an ordered list of
 * fallback queries. QueryMatchWithFallbackAsync sends them one at a time and stops at the first
 * response whose hits yield a match. SelectBestMatch drops hits that are non-variable, lack an ID
 * or MD5, or score below the family-name threshold, then keeps the best by family score and then
 * text_match. Scoring always compares against the original trimmed query, not the shorter fallback
 * query that was actually sent.
 */
using Microsoft.Extensions.Logging;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using System.Diagnostics;
using System.Net.Http.Json;
using System.Text.Json;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Searches Discovery via POST /v1/search to resolve a subscription family name to a
/// variable font MD5. Results are client-filtered to variable fonts and ranked by
/// family-name score, then by text_match.
/// </summary>
public sealed class DiscoverySearchClient : IDiscoverySearchClient
{
    /// <summary>
    /// CreateClient is called with this name, so any configuration registered for that named
    /// client, such as base address or timeout, applies to every search request.
    /// </summary>
    public const string ClientName = "DiscoverySearchClient";

    private const string SearchEndpoint = "v1/search";
    /// <summary>
    /// Fallback queries shorter than two characters after trimming are never sent.
    /// </summary>
    private const int MinQueryLength = 2;
    private const int DefaultPerPage = 10;
    /// <summary>
    /// A score of 1 (only some query words found) is rejected. A score of 2 or 3 (all words found,
    /// or substring containment) is accepted.
    /// </summary>
    private const int MinAcceptableFamilyScore = 2;

    /// <summary>
    /// Shared by request serialization and response reading, so JSON property names match
    /// regardless of case.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        PropertyNameCaseInsensitive = true,
    };

    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILogger<DiscoverySearchClient> _logger;

    public DiscoverySearchClient(
        IHttpClientFactory httpClientFactory,
        ILogger<DiscoverySearchClient> logger)
    {
        _httpClientFactory = httpClientFactory;
        _logger = logger;
    }

    public Task<DiscoveryVariableFontMatch?> ResolveVariableFontMatchAsync(
        string searchQuery,
        CancellationToken ct)
    {
        // Null, empty or whitespace-only input resolves to null without any HTTP request.
        if (string.IsNullOrWhiteSpace(searchQuery))
        {
            return Task.FromResult<DiscoveryVariableFontMatch?>(null);
        }

        var normalizedQuery = searchQuery.Trim();
        var queries = BuildFallbackQueries(normalizedQuery);

        return QueryMatchWithFallbackAsync(normalizedQuery, queries, ct);
    }

    private async Task<DiscoveryVariableFontMatch?> QueryMatchWithFallbackAsync(
        string searchQuery,
        List<string> queries,
        CancellationToken ct)
    {
        // Can be empty, e.g. for a one-character name like "A", which is below MinQueryLength.
        if (queries.Count == 0)
        {
            return null;
        }

        _logger.LogInformation(
            "[DISCOVERY] POST /v1/search query chain for '{Original}': [{Queries}]",
            searchQuery,
            string.Join(" | ", queries));

        // Times the whole query chain, including all failed earlier queries.
        var stopwatch = Stopwatch.StartNew();

        foreach (var query in queries)
        {
            // A failed, timed-out or unsuccessful request returns null, and SelectBestMatch maps
            // null to no match, so the loop moves on to the next query.
            var response = await FetchDiscoverySearchAsync(query, ct);
            var match = SelectBestMatch(response, searchQuery, _logger);
            if (match is not null)
            {
                _logger.LogInformation(
                    "[DISCOVERY] POST /v1/search resolved '{Original}' via query '{Query}' in {ElapsedMs}ms " +
                    "(api={ApiMs}ms, familyId={FamilyId}, md5={Md5}, text_match={TextMatch})",
                    searchQuery,
                    query,
                    stopwatch.ElapsedMilliseconds,
                    response?.Results?.SearchTimeMs,
                    match.FamilyId,
                    match.Md5,
                    match.TextMatch);

                return match;
            }
        }

        _logger.LogInformation(
            "[DISCOVERY] POST /v1/search found no variable font match for '{Original}' after {ElapsedMs}ms",
            searchQuery,
            stopwatch.ElapsedMilliseconds);

        return null;
    }

    public static DiscoveryVariableFontMatch? SelectBestMatch(
        DiscoverySearchResponse? response,
        string searchQuery,
        ILogger? logger = null)
    {
        // Covers a null response, null results, null grouped hits or an empty group list.
        if (response?.Results?.GroupedHits is not { Count: > 0 })
        {
            return null;
        }

        DiscoveryVariableFontMatch? bestMatch = null;
        var bestTextMatch = long.MinValue;
        // Starts at -1 so the first accepted candidate, which scores at least 2, always replaces
        // the empty best.
        var bestFamilyScore = -1;

        // Hits from all groups are flattened in order, and a group with null Hits counts as empty.
        var hits = response.Results.GroupedHits.SelectMany(group => group.Hits ?? []);

        foreach (var hit in hits)
        {
            if (!TryBuildMatchFromHit(hit, out var candidate) || candidate is null)
            {
                continue;
            }

            if (!ShouldAcceptDiscoveryCandidate(candidate, searchQuery, logger))
            {
                continue;
            }

            var familyScore = ScoreFamilyNameMatch(candidate.FamilyName, searchQuery);
            // Compares the numeric hit.TextMatch, not the string copy stored on the candidate.
            TryUpdateBestDiscoveryMatch(
                ref bestMatch,
                ref bestTextMatch,
                ref bestFamilyScore,
                candidate,
                hit.TextMatch,
                familyScore);
        }

        if (bestMatch is not null)
        {
            logger?.LogInformation(
                "[DISCOVERY] Best match for '{Query}': familyId={FamilyId}, name='{FamilyName}', font='{FontName}', md5={Md5}, text_match={TextMatch}, familyScore={FamilyScore}",
                searchQuery,
                bestMatch.FamilyId,
                bestMatch.FamilyName,
                bestMatch.FontName,
                bestMatch.Md5,
                bestMatch.TextMatch,
                bestFamilyScore);
        }

        return bestMatch;
    }

    private static bool ShouldAcceptDiscoveryCandidate(
        DiscoveryVariableFontMatch candidate,
        string searchQuery,
        ILogger? logger)
    {
        var familyScore = ScoreFamilyNameMatch(candidate.FamilyName, searchQuery);
        if (familyScore >= MinAcceptableFamilyScore)
        {
            return true;
        }

        logger?.LogDebug(
            "[DISCOVERY] Rejected match '{FamilyName}' for query '{Query}' (familyScore={FamilyScore}, min={MinScore})",
            candidate.FamilyName,
            searchQuery,
            familyScore,
            MinAcceptableFamilyScore);

        return false;
    }

    private static void TryUpdateBestDiscoveryMatch(
        ref DiscoveryVariableFontMatch? bestMatch,
        ref long bestTextMatch,
        ref int bestFamilyScore,
        DiscoveryVariableFontMatch candidate,
        long textMatch,
        int familyScore)
    {
        // Family score dominates. A hit scoring 3 with text_match 50 beats one scoring 2 with 900.
        // Ties on both values keep the earlier hit.
        var isBetterMatch =
            familyScore > bestFamilyScore ||
            (familyScore == bestFamilyScore && textMatch > bestTextMatch);

        if (!isBetterMatch)
        {
            return;
        }

        bestTextMatch = textMatch;
        bestFamilyScore = familyScore;
        bestMatch = candidate;
    }

    /// <summary>
    /// Scores how well an API family name matches the user's search (0–3).
    /// </summary>
    public static int ScoreFamilyNameMatch(string? familyName, string searchQuery)
    {
        // A missing family name scores 0, so such candidates are always rejected.
        if (string.IsNullOrWhiteSpace(familyName) || string.IsNullOrWhiteSpace(searchQuery))
        {
            return 0;
        }

        // Both sides lose a variable suffix first, so "Roboto Flex Variable" and "Roboto Flex"
        // become equal and score 3.
        var normalizedFamily = StripVariableSuffix(familyName.Trim());
        var normalizedQuery = StripVariableSuffix(searchQuery.Trim());

        // Containment works on characters, not words, in either direction and ignoring case.
        if (normalizedFamily.Contains(normalizedQuery, StringComparison.OrdinalIgnoreCase) ||
            normalizedQuery.Contains(normalizedFamily, StringComparison.OrdinalIgnoreCase))
        {
            return 3;
        }

        // Splits on single spaces only; other whitespace stays inside words.
        var queryWords = normalizedQuery.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var familyWords = normalizedFamily.Split(' ', StringSplitOptions.RemoveEmptyEntries);

        // Example: query "Open Sans Pro" against family "Open Sans Condensed" matches "Open" and
        // "Sans" but not "Pro", so 2 of 3 words match and the score is 1.
        var matchedWords = queryWords.Count(word =>
            familyWords.Any(familyWord => string.Equals(familyWord, word, StringComparison.OrdinalIgnoreCase)));

        if (matchedWords == 0)
        {
            return 0;
        }

        // Word order is ignored. Query "Sans Open" against "Open Sans Bold" fails containment but
        // matches both words, so it scores 2.
        if (matchedWords == queryWords.Length)
        {
            return 2;
        }

        return 1;
    }

    private static bool TryBuildMatchFromHit(
        DiscoverySearchHit hit,
        out DiscoveryVariableFontMatch? match)
    {
        match = null;

        var document = hit.Document;
        // Only documents flagged as variable fonts can become candidates.
        if (document is null || !document.IsVar)
        {
            return false;
        }

        var familyId = document.LantebexFamiliesData?.Id;
        // Takes the first non-blank entry of the MD5 list.
        var md5 = document.Md5?.FirstOrDefault(m => !string.IsNullOrWhiteSpace(m));

        // A hit without both a family ID and an MD5 is skipped.
        if (string.IsNullOrWhiteSpace(familyId) || string.IsNullOrWhiteSpace(md5))
        {
            return false;
        }

        match = new DiscoveryVariableFontMatch
        {
            FamilyId = familyId,
            Md5 = md5,
            FamilyName = document.LantebexFamiliesData?.NameEn,
            FontName = document.FontName,
            FontPsNames = document.FontPsNames?.Where(name => !string.IsNullOrWhiteSpace(name)).ToList()
                ?? [],
            TextMatch = hit.TextMatch.ToString(System.Globalization.CultureInfo.InvariantCulture),
        };

        return true;
    }

    /// <summary>
    /// Ordered fallback queries: full name, stripped suffix, then progressively shorter prefixes.
    /// </summary>
    public static List<string> BuildFallbackQueries(string familyName)
    {
        // Trims again because this public method may be called directly with untrimmed input.
        var normalized = familyName.Trim();
        var queries = new List<string>();
        // Deduplication ignores case, and the first spelling added is the one kept.
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        void Add(string query)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                return;
            }

            var trimmed = query.Trim();
            if (trimmed.Length < MinQueryLength)
            {
                return;
            }

            if (seen.Add(trimmed))
            {
                queries.Add(trimmed);
            }
        }

        // Order is the full name, then the name without its suffix, then word prefixes from
        // longest to shortest.
        Add(normalized);

        var stripped = StripVariableSuffix(normalized);
        Add(stripped);

        var words = normalized.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Multi-word names never fall back to a single word. A one-word name gets no prefixes,
        // since the loop starts at 0.
        var minWords = words.Length >= 2 ? 2 : 1;

        // Example: "Source Sans 3 VF" gives "Source Sans 3 VF", "Source Sans 3", then the 3-word
        // prefix (a duplicate, skipped), then "Source Sans".
        for (var wordCount = words.Length - 1; wordCount >= minWords; wordCount--)
        {
            var prefix = string.Join(' ', words.Take(wordCount));
            Add(prefix);
            Add(StripVariableSuffix(prefix));
        }

        return queries;
    }

    private async Task<DiscoverySearchResponse?> FetchDiscoverySearchAsync(
        string searchQuery,
        CancellationToken ct)
    {
        // Only the first page of up to ten results is requested per query.
        var payload = new DiscoverySearchRequest
        {
            Query = searchQuery,
            PerPage = DefaultPerPage,
            Page = 1,
        };

        // A fresh client from the factory is disposed after each request.
        using var client = _httpClientFactory.CreateClient(ClientName);

        try
        {
            var requestUri = ResolveSearchRequestUri(client);
            // The same options serialize the request body and later read the response.
            using var response = await client.PostAsJsonAsync(requestUri, payload, _jsonOptions, ct);

            // A non-success status is logged with its numeric code and treated as no response.
            if (!response.IsSuccessStatusCode)
            {
                _logger.LogWarning(
                    "[DISCOVERY] POST /v1/search failed for '{Query}': HTTP {Status}",
                    searchQuery,
                    (int)response.StatusCode);
                return null;
            }

            // The result can also be null if the body deserializes to a JSON null.
            return await response.Content.ReadFromJsonAsync<DiscoverySearchResponse>(_jsonOptions, ct);
        }
        catch (OperationCanceledException ex) when (!ct.IsCancellationRequested)
        {
            // A cancellation while the caller's token is not cancelled is treated as the client
            // timeout and reported with client.Timeout.
            _logger.LogWarning(
                ex,
                "[DISCOVERY] POST /v1/search timed out for '{Query}' after {Timeout}s",
                searchQuery,
                client.Timeout.TotalSeconds);
            return null;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Any other non-cancellation exception is logged and becomes null. A cancellation
            // requested by the caller's token matches neither filter and propagates.
            _logger.LogWarning(ex, "[DISCOVERY] POST /v1/search failed for '{Query}'", searchQuery);
            return null;
        }
    }

    private static Uri ResolveSearchRequestUri(System.Net.Http.HttpClient client)
    {
        // Without a base address the relative path is used as is.
        if (client.BaseAddress is null)
        {
            return new Uri(SearchEndpoint, UriKind.Relative);
        }

        return new Uri(client.BaseAddress.AbsoluteUri.TrimEnd('/') + "/" + SearchEndpoint, UriKind.Absolute);
    }

    public static string StripVariableSuffix(string familyName)
    {
        var normalized = familyName.Trim();

        // Longer spaced forms come first, so " Variable" is tried before " Var" and "Var". The
        // unspaced forms also strip glued suffixes, e.g. "RobotoVF" becomes "Roboto".
        string[] suffixes =
        [
            " Variable",
            " Var",
            "Variable",
            "Var",
            " VF",
            "VF",
        ];

        foreach (var suffix in suffixes)
        {
            // The length check leaves a name that is only the suffix, such as "Var", unchanged
            // instead of emptying it.
            if (!normalized.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) ||
                normalized.Length <= suffix.Length)
            {
                continue;
            }

            // At most one suffix is removed, then trailing spaces are trimmed.
            return normalized[..^suffix.Length].TrimEnd();
        }

        return normalized;
    }
}
