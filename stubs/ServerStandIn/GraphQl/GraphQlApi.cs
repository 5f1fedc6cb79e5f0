// Stands in for the GraphQL API (POST /graphql, the path of Network:Clients:GraphStrawberryClient:
// BaseUrl): every request needs a bearer token this server signed or the cookie of a live older
// session (LegacySignIn), else the answer carries an UNAUTHENTICATED error. The operation named by operationName runs through GraphQlExecutor; its
// root fields are answered here from the state, mutations change the state:
//   queries:   getSyncedVariationsWithCursor, getSyncedVariations, getDownloadUrl, getFamilies,
//              getStylesOfAllFontLists, getAssets, getAsset, getProjectByDocumentId, getProfile,
//              getSimilarFonts, FontDifference (getFontDifference), getDocumentMetadata
//   mutations: activateFamily, activateStyle, activateVariation, deactivateFamilies,
//              deactivateStyle, deactivateVariation, saveDocumentMetadata, requestFontAccess
// Font files are served at GET /files/{md5}?expires=&sig=&response-content-disposition= (the signedUrl of a variation, an HMAC
// the server checks) and GET /test/files/{md5} for tests; POST /test/files/{md5}/corrupt makes the
// server serve that file with changed bytes (a wrong hash); POST /test/variations/{md5}/synced?synced=
// true|false syncs or unsyncs that variation for the seed user (a change made on another device).
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace ServerStandIn.GraphQl;

public sealed class GraphQlApi
{
    private static readonly string[] ConcreteTypes =
    [
        "Query", "Mutation", "InventoryDesktopVariation", "InventoryWebVariation", "ImportedDesktopVariation", "ImportedWebVariation",
        "InventoryStyle", "ImportedStyle", "InventoryFamily", "ImportedFamily", "Folder", "FontList", "FontProject", "WebProject",
        "VariationConnection", "VariationConnectionWithCursor", "VariationCursorConnection", "StyleConnection", "FamilyConnection",
        "AssetConnection", "PageInfo", "PageInfoWithCursor", "PaginationCursorResponse", "SyncStatus", "ActivatedStatus",
        "ClassificationInfo", "VisualProperties", "Foundry", "LanguageConnection", "Language", "AccessRequestStatus", "ErrorDetail",
        "UserProfile", "User", "Role", "Permission", "PermissionGroup", "Customer", "Entitlement", "CustomerSettings", "Team",
        "UserPreference", "FontDifference", "FontDifferencePair", "FontDifferenceChangeItem", "DocumentMetadataResponse", "DocumentMetadata",
        "DocumentMetadataFontInfo", "ProjectDocumentLink", "ActivateFamilyResponse", "ActivateStyleResponse", "ActivateVariationResponse",
        "DeactivateFamiliesResponse", "DeactivateStyleResponse", "DeactivateVariationResponse", "ManageAccessRequestsResponse",
        "AccessRequestOperationResult", "getStylesOfAllFontListsResponse", "DownloadUrlResponse", "DownloadUrl", "ProjectSettings"
    ];

    private readonly StandInState _state;
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> _corrupted = new();
    private readonly IdentityProvider _identity;
    private readonly Func<HttpContext, bool>? _legacySession;
    private readonly GraphQlExecutor _executor;
    private readonly byte[] _fileKey = RandomNumberGenerator.GetBytes(32);

    public GraphQlApi(StandInState state, IdentityProvider identity, Func<HttpContext, bool>? legacySession = null)
    {
        _state = state;
        _identity = identity;
        _legacySession = legacySession;
        var queries = new Dictionary<string, RootResolver>
        {
            ["getSyncedVariationsWithCursor"] = (a, c) => Graph(c).SyncedWithCursor(Input(a), Obj(a, "styleFilterInput")),
            ["getSyncedVariations"] = (a, c) => Graph(c).SyncedVariations(a),
            ["getDownloadUrl"] = (a, c) => Graph(c).DownloadUrls(Input(a)),
            ["getFamilies"] = (a, c) => Graph(c).Families(Input(a)),
            ["getStylesOfAllFontLists"] = (a, c) => Graph(c).StylesOfAllFontLists(Input(a)),
            ["getAssets"] = (a, c) => Graph(c).Assets(Input(a)),
            ["getAsset"] = (a, c) => Graph(c).Asset(Input(a)),
            ["getProjectByDocumentId"] = (a, c) => Graph(c).ProjectByDocumentId(Str(a, "documentId")),
            ["getProfile"] = (a, c) => Graph(c).Profile(_identity.ValidateBearer(c.Http)?.GetValueOrDefault("org_id").ToString()),
            ["getSimilarFonts"] = (a, c) => Graph(c).SimilarFonts(Input(a)),
            ["FontDifference"] = (a, c) => Graph(c).FontDifference(Input(a)),
            ["fontDifference"] = (a, c) => Graph(c).FontDifference(Input(a)),
            ["getFontDifference"] = (a, c) => Graph(c).FontDifference(Input(a)),
            ["getDocumentMetadata"] = (a, c) => Graph(c).DocumentMetadata(Str(a, "fileIdentifier") ?? Str(Input(a), "fileIdentifier")),
        };
        var mutations = new Dictionary<string, RootResolver>
        {
            ["activateFamily"] = (a, c) => Graph(c).SetFamilies(Input(a), true),
            ["deactivateFamilies"] = (a, c) => Graph(c).SetFamilies(Input(a), false),
            ["activateStyle"] = (a, c) => Graph(c).SetStyles(Input(a), true),
            ["deactivateStyle"] = (a, c) => Graph(c).SetStyles(Input(a), false),
            ["activateVariation"] = (a, c) => Graph(c).SetVariations(Input(a), true),
            ["deactivateVariation"] = (a, c) => Graph(c).SetVariations(Input(a), false),
            ["saveDocumentMetadata"] = (a, c) => Graph(c).SaveDocumentMetadata(Input(a)),
            ["requestFontAccess"] = (a, c) => Graph(c).RequestFontAccess(Input(a)),
        };
        _executor = new GraphQlExecutor(queries, mutations, ConcreteTypes);
    }

    private GraphBuilder Graph(GraphQlContext context) =>
        new(_state, $"{context.Http.Request.Scheme}://{context.Http.Request.Host}", context.OperationName, SignFile);

    public void Map(WebApplication app)
    {
        app.MapPost("/graphql", async (HttpContext http) =>
        {
            JsonElement body;
            try
            {
                body = (await JsonDocument.ParseAsync(http.Request.Body)).RootElement;
            }
            catch (JsonException)
            {
                return Results.BadRequest(new { errors = new[] { new { message = "The body is not JSON" } } });
            }

            string? query = body.TryGetProperty("query", out JsonElement q) && q.ValueKind == JsonValueKind.String ? q.GetString() : null;
            string? operationName = body.TryGetProperty("operationName", out JsonElement o) && o.ValueKind == JsonValueKind.String ? o.GetString() : null;
            JsonElement? variables = body.TryGetProperty("variables", out JsonElement v) ? v : null;
            if (string.IsNullOrWhiteSpace(query))
            {
                return Results.Json(new { errors = new[] { new { message = "The request has no query document", extensions = new { code = "PERSISTED_QUERY_NOT_FOUND" } } } });
            }

            if (_identity.ValidateBearer(http) is null && _legacySession?.Invoke(http) != true)
            {
                return Results.Json(new
                {
                    data = (object?)null,
                    errors = new[] { new { message = "The current user is not authenticated", extensions = new { code = "UNAUTHENTICATED" } } }
                });
            }

            lock (_state.Gate)
            {
                return Results.Json(_executor.Execute(query, operationName, variables, http));
            }
        });

        app.MapGet("/files/{md5}", (string md5, HttpContext http) =>
        {
            string expires = http.Request.Query["expires"].FirstOrDefault() ?? string.Empty;
            string sig = http.Request.Query["sig"].FirstOrDefault() ?? string.Empty;
            bool valid = long.TryParse(expires, out long until)
                         && until >= DateTimeOffset.UtcNow.ToUnixTimeSeconds()
                         && CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(Signature(md5, until)), Encoding.ASCII.GetBytes(sig));
            return valid ? ServeFont(md5) : Results.StatusCode(StatusCodes.Status403Forbidden);
        });

        app.MapGet("/test/files/{md5}", (string md5) => ServeFont(md5));

        // Test hook: from now on the file of this md5 is served with its first bytes changed, so its
        // hash no longer matches (a download the client must report as failed).
        app.MapPost("/test/files/{md5}/corrupt", (string md5) =>
        {
            _corrupted[md5.ToLowerInvariant()] = true;
            return Results.Ok();
        });

        // Test hook: the seed user's variation of this md5 becomes synced (?synced=true) or unsynced,
        // as an activate/deactivate mutation from another device would leave it.
        app.MapPost("/test/variations/{md5}/synced", (string md5, bool synced) =>
        {
            lock (_state.Gate)
            {
                var variation = _state.VariationByMd5(md5);
                return variation is null ? Results.NotFound() : Results.Ok(_state.SetSynced(variation, synced));
            }
        });
    }

    private IResult ServeFont(string md5)
    {
        VariationRecord? variation;
        lock (_state.Gate)
        {
            variation = _state.VariationByMd5(md5);
        }

        if (variation is not null && _corrupted.ContainsKey(md5.ToLowerInvariant()))
        {
            byte[] bytes = File.ReadAllBytes(variation.FullPath);
            bytes[0] ^= 0xFF;
            return Results.File(bytes, "font/ttf", Path.GetFileName(variation.FullPath));
        }

        return variation is null
            ? Results.NotFound()
            : Results.File(variation.FullPath, variation.Format == "OTF" ? "font/otf" : "font/ttf", Path.GetFileName(variation.FullPath));
    }

    private string Signature(string md5, long until) =>
        IdentityProvider.Base64Url(HMACSHA256.HashData(_fileKey, Encoding.UTF8.GetBytes($"{md5.ToLowerInvariant()}:{until}")));

    private string SignFile(string baseUrl, string md5)
    {
        long until = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
        // Like a storage bucket's signed link, it names the file in response-content-disposition.
        string fileName = Path.GetFileName(_state.VariationByMd5(md5)?.File ?? $"{md5}.ttf");
        return $"{baseUrl}/files/{md5}?expires={until}&sig={Signature(md5, until)}"
            + $"&response-content-disposition={Uri.EscapeDataString($"attachment; filename=\"{fileName}\"")}";
    }

    // ---- argument helpers ----

    internal static Dictionary<string, object?> Input(Dictionary<string, object?> args) =>
        args.GetValueOrDefault("input") as Dictionary<string, object?>
        ?? args.Values.OfType<Dictionary<string, object?>>().FirstOrDefault()
        ?? args;

    internal static string? Str(Dictionary<string, object?>? d, string key) =>
        d?.GetValueOrDefault(key) switch
        {
            null => null,
            string s => s,
            var other => Convert.ToString(other, CultureInfo.InvariantCulture)
        };

    internal static List<string>? Strs(Dictionary<string, object?>? d, string key) =>
        d?.GetValueOrDefault(key) switch
        {
            List<object?> list => list.Where(x => x is not null).Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)!).ToList(),
            string s => [s],
            _ => null
        };

    internal static int? Int(Dictionary<string, object?>? d, string key) =>
        d?.GetValueOrDefault(key) switch
        {
            long l => (int)l,
            double f => (int)f,
            string s when int.TryParse(s, out int i) => i,
            _ => null
        };

    internal static bool? Bool(Dictionary<string, object?>? d, string key) => d?.GetValueOrDefault(key) as bool?;

    internal static Dictionary<string, object?>? Obj(Dictionary<string, object?>? d, string key) =>
        d?.GetValueOrDefault(key) as Dictionary<string, object?>;
}
