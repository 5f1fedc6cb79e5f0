// Stands in for two small services:
// - the network-monitor URL the offline mode polls (OfflineMode:NetworkMonitorUrl):
//     GET|HEAD /network/ping          200 while the network is "up", 503 while a test has it "down"
//     POST /test/network?up=false|true  test hook switching it
// - the discovery search service (056's DiscoverySearchClient, POST {base}/v1/search), searching the
//   fonts of the state:
//     POST /v1/search (also /discovery/v1/search)   body {"query"|"q", "per_page"|"perPage", "page"}, any case
//     -> {"found", "page", "results": {"grouped_hits": [{"group_key": [familyId], "hits": [
//          {"text_match": n, "document": {"id", "font_name", "font_ps_names": [..], "md5": [..],
//           "is_var": bool, "lantebex_families_data": {"id", "name_en"}}}]}]}}
//   A hit per variation whose family, style or PostScript name holds query words; text_match rises
//   with the words matched (whole words count more than prefixes); groups are families, best first.
using System.Text.Json;

namespace ServerStandIn;

public sealed class NetworkAndDiscovery
{
    private readonly StandInState _state;
    private volatile bool _networkUp = true;

    public NetworkAndDiscovery(StandInState state) => _state = state;

    public void Map(WebApplication app)
    {
        app.MapMethods("/network/ping", ["GET", "HEAD"], () =>
            _networkUp ? Results.Ok(new { status = "ok" }) : Results.StatusCode(StatusCodes.Status503ServiceUnavailable));

        app.MapPost("/test/network", (HttpContext http) =>
        {
            _networkUp = http.Request.Query["up"] != "false";
            return Results.Json(new { up = _networkUp });
        });

        app.MapPost("/v1/search", Task<IResult> (HttpContext http) => Search(http));
        app.MapPost("/discovery/v1/search", Task<IResult> (HttpContext http) => Search(http));
    }

    private async Task<IResult> Search(HttpContext http)
    {
        JsonElement request;
        try
        {
            request = (await JsonDocument.ParseAsync(http.Request.Body)).RootElement;
        }
        catch (JsonException)
        {
            return Results.BadRequest(new { message = "The body must be JSON" });
        }

        string query = Read(request, "query") ?? Read(request, "q") ?? string.Empty;
        int perPage = ReadInt(request, "per_page") ?? ReadInt(request, "perPage") ?? 10;
        int page = Math.Max(1, ReadInt(request, "page") ?? 1);
        string[] words = query.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return Results.BadRequest(new { message = "Parameter `q` is required." });
        }

        List<(FamilyRecord Family, long Score, object Hit)> hits = [];
        lock (_state.Gate)
        {
            foreach (FamilyRecord family in _state.Families)
            {
                foreach (StyleRecord style in family.Styles)
                {
                    foreach (VariationRecord variation in style.Variations)
                    {
                        string fontName = $"{family.Name} {style.Name}";
                        string[] tokens = $"{fontName} {variation.PsName}".Split([' ', '-', '_'], StringSplitOptions.RemoveEmptyEntries);
                        long score = 0;
                        foreach (string word in words)
                        {
                            if (tokens.Any(t => t.Equals(word, StringComparison.OrdinalIgnoreCase))) score += 100;
                            else if (tokens.Any(t => t.StartsWith(word, StringComparison.OrdinalIgnoreCase))) score += 40;
                        }

                        if (score == 0)
                        {
                            continue;
                        }

                        hits.Add((family, score, new Dictionary<string, object?>
                        {
                            ["text_match"] = score,
                            ["document"] = new Dictionary<string, object?>
                            {
                                ["id"] = variation.Id,
                                ["font_name"] = fontName,
                                ["font_ps_names"] = new[] { variation.PsName },
                                ["md5"] = new[] { variation.Md5 },
                                ["is_var"] = variation.IsVariable,
                                ["lantebex_families_data"] = new Dictionary<string, object?> { ["id"] = family.Id, ["name_en"] = family.Name }
                            }
                        }));
                    }
                }
            }
        }

        var groups = hits.GroupBy(h => h.Family)
            .Select(g => (Family: g.Key, Best: g.Max(h => h.Score), Hits: g.OrderByDescending(h => h.Score).Select(h => h.Hit).ToList()))
            .OrderByDescending(g => g.Best)
            .ToList();
        var pageGroups = groups.Skip((page - 1) * perPage).Take(perPage)
            .Select(g => new Dictionary<string, object?> { ["group_key"] = new[] { g.Family.Id }, ["hits"] = g.Hits })
            .ToList();
        return Results.Json(new Dictionary<string, object?>
        {
            ["found"] = groups.Count,
            ["page"] = page,
            ["results"] = new Dictionary<string, object?> { ["grouped_hits"] = pageGroups }
        });
    }

    /// <summary>Request keys are matched ignoring case ("query", "Query").</summary>
    private static JsonElement? Property(JsonElement e, string name) =>
        e.ValueKind == JsonValueKind.Object
            ? e.EnumerateObject().Where(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Select(p => (JsonElement?)p.Value).FirstOrDefault()
            : null;

    private static string? Read(JsonElement e, string name) =>
        Property(e, name) is { ValueKind: JsonValueKind.String } v ? v.GetString() : null;

    private static int? ReadInt(JsonElement e, string name) =>
        Property(e, name) is { ValueKind: JsonValueKind.Number } v ? v.GetInt32() : null;
}
