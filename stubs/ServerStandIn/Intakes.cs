// Stands in for the data intakes the programs post to, keeping what they receive so a test can read
// it back:
//   POST /intake/analytics/{**path}  analytics batches (Adobe provider's RequestUrl, 108's clients)
//   POST /intake/audit/{**path}      audit events: a path containing "anonymous" is the anonymous
//                                    endpoint; any other path is the authenticated endpoint and
//                                    needs a valid bearer token of this server (else 401, so the
//                                    service falls back to the anonymous endpoint)
//   POST /intake/logs/{**path}       remote logs (the Datadog sink replacement): a JSON array with a
//                                    DD-API-KEY header (else 403); each array element is kept
//   GET  /intake/{kind}              what was kept: {"count", "items": [{path, receivedAt, headers, body}]}
//   DELETE /intake/{kind}            forgets what was kept
using System.Text;
using System.Text.Json;

namespace ServerStandIn;

public sealed class Intakes
{
    private static readonly string[] KeptHeaders = ["Content-Type", "Authorization", "x-gw-ims-org-id", "datasetId", "flowId", "DD-API-KEY", "User-Agent"];
    private readonly Dictionary<string, List<Dictionary<string, object?>>> _kept = [];
    private readonly IdentityProvider _identity;

    public Intakes(IdentityProvider identity) => _identity = identity;

    public void Map(WebApplication app)
    {
        app.MapPost("/intake/{kind}/{**path}", async (string kind, string? path, HttpContext http) =>
        {
            using var reader = new StreamReader(http.Request.Body, Encoding.UTF8);
            string text = await reader.ReadToEndAsync();
            JsonElement body;
            try
            {
                using JsonDocument doc = JsonDocument.Parse(text);
                body = doc.RootElement.Clone();
            }
            catch (JsonException)
            {
                return Results.BadRequest(new { error = "The body must be JSON" });
            }

            switch (kind)
            {
                case "analytics":
                    Keep(kind, path, http, body);
                    return Results.Json(new { accepted = 1 });
                case "audit":
                    bool anonymous = (path ?? string.Empty).Contains("anonymous", StringComparison.OrdinalIgnoreCase);
                    if (!anonymous && _identity.ValidateBearer(http) is null)
                    {
                        return Results.Unauthorized();
                    }

                    Keep(kind, path, http, body);
                    return Results.Json(new { accepted = body.ValueKind == JsonValueKind.Array ? body.GetArrayLength() : 1 });
                case "logs":
                    if (string.IsNullOrEmpty(http.Request.Headers["DD-API-KEY"]))
                    {
                        return Results.Json(new { errors = new[] { "Forbidden: missing DD-API-KEY" } }, statusCode: 403);
                    }

                    IEnumerable<JsonElement> entries = body.ValueKind == JsonValueKind.Array ? body.EnumerateArray() : [body];
                    foreach (JsonElement entry in entries)
                    {
                        Keep(kind, path, http, entry);
                    }

                    return Results.Accepted();
                default:
                    return Results.NotFound();
            }
        });

        app.MapGet("/intake/{kind}", (string kind) =>
        {
            lock (_kept)
            {
                List<Dictionary<string, object?>> items = _kept.GetValueOrDefault(kind) ?? [];
                return Results.Json(new { count = items.Count, items });
            }
        });

        app.MapDelete("/intake/{kind}", (string kind) =>
        {
            lock (_kept)
            {
                _kept.Remove(kind);
            }

            return Results.NoContent();
        });
    }

    private void Keep(string kind, string? path, HttpContext http, JsonElement body)
    {
        var headers = KeptHeaders.Where(h => http.Request.Headers.ContainsKey(h))
            .ToDictionary(h => h, h => http.Request.Headers[h].ToString());
        var item = new Dictionary<string, object?>
        {
            ["path"] = "/" + (path ?? string.Empty),
            ["receivedAt"] = DateTimeOffset.UtcNow.ToString("O"),
            ["authenticated"] = _identity.ValidateBearer(http) is not null,
            ["headers"] = headers,
            ["body"] = body
        };
        lock (_kept)
        {
            if (!_kept.TryGetValue(kind, out List<Dictionary<string, object?>>? list))
            {
                _kept[kind] = list = [];
            }

            list.Add(item);
        }
    }
}
