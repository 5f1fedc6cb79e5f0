// Stands in for the GraphQL API's resolvers: builds the schema's objects (variations, styles,
// families, assets, profile, ...) from the state for one request and carries out the root fields.
// Connections take paging arguments ({skip, limit} pagination, first/after, pageInfo); filters in
// the input narrow families to the matching styles and variations.
using static ServerStandIn.GraphQl.GraphQlApi;

namespace ServerStandIn.GraphQl;

using Node = Dictionary<string, object?>;

public sealed class GraphBuilder(StandInState state, string baseUrl, string operationName, Func<string, string, string> signFile)
{
    private static readonly Func<VariationRecord, bool> All = _ => true;

    // 024's builders of the two synced-variations-with-cursor operations read these two object
    // types under lower-case type names; every other operation reads them capitalised.
    private bool LowerCaseInfoTypes => operationName is "GetSyncedVariationsWithCursor" or "GetSyncedVariationsForThinClientWithCursor";

    private static Node N(string typeName, params (string Key, object? Value)[] fields)
    {
        var node = new Node { ["__typename"] = typeName };
        foreach ((string key, object? value) in fields)
        {
            node[key] = value;
        }

        return node;
    }

    // ---- paging ----

    private static (int Skip, int Limit) Paging(Node args, int defaultLimit = 1000)
    {
        Node? p = Obj(args, "pagination") ?? Obj(args, "pageInfo") ?? Obj(Input(args), "pagination")
                  ?? (args.ContainsKey("skip") || args.ContainsKey("limit") ? args : null)
                  ?? args.Values.OfType<Node>().FirstOrDefault(d => d.ContainsKey("skip") || d.ContainsKey("limit"));
        int limit = Int(p, "limit") ?? Int(p, "pageSize") ?? Int(args, "first") ?? defaultLimit;
        int skip = Int(p, "skip") ?? ((Int(p, "pageNum") ?? Int(args, "pageNum") ?? 1) - 1) * limit;
        return (Math.Max(0, skip), Math.Max(0, limit));
    }

    private static Node PageInfo(int skip, int limit, int total) => N("PageInfo",
        ("pageNum", limit == 0 ? 1 : skip / limit + 1), ("pageSize", limit), ("hasNextPage", skip + limit < total));

    private static Func<Node, object?> Connection<T>(string typeName, Func<List<T>> items, Func<T, Node> map, params (string Key, Func<List<T>, object?> Value)[] extra) => args =>
    {
        List<T> list = items();
        (int skip, int limit) = Paging(args);
        Node node = N(typeName, ("totalCount", list.Count), ("pageInfo", PageInfo(skip, limit, list.Count)),
            ("nodes", list.Skip(skip).Take(limit).Select(map).ToList()));
        foreach ((string key, Func<List<T>, object?> value) in extra)
        {
            node[key] = value(list);
        }

        return node;
    };

    // ---- objects ----

    private static int WeightOf(StyleRecord s) => int.TryParse(s.Weight, out int w) ? w : 400;

    private Node Classification(StyleRecord s) => N(LowerCaseInfoTypes ? "classificationInfo" : "ClassificationInfo",
        ("weight", WeightOf(s)), ("stretch", s.Stretch), ("style", s.Style));

    private Node VisualProperties(StyleRecord s)
    {
        return N(LowerCaseInfoTypes ? "visualProperties" : "VisualProperties",
            ("width", s.Stretch.Contains("condensed", StringComparison.OrdinalIgnoreCase) ? 80 : 100),
            ("xHeight", 0.5), ("weight", WeightOf(s) / 1000.0), ("slant", s.Style == "normal" ? 0 : 12), ("contrast", 0.1));
    }

    private static Node ActivatedStatus(IEnumerable<VariationRecord> variations)
    {
        var list = variations.ToList();
        int synced = list.Count(v => v.Synced);
        string activationState = synced == 0 ? "DEACTIVATED" : synced == list.Count ? "ACTIVATED" : "PARTIALLY_ACTIVATED";
        return N("ActivatedStatus", ("activationState", activationState),
            ("activatedOn", list.Where(v => v.Synced).Max(v => v.SyncedOn)),
            ("deactivatedOn", list.Where(v => !v.Synced).Max(v => v.UnsyncedOn)));
    }

    public Node Variation(VariationRecord v)
    {
        StyleRecord style = v.Style;
        FamilyRecord family = style.Family;
        return N(family.Imported ? "ImportedDesktopVariation" : "InventoryDesktopVariation",
            ("id", v.Id), ("pimId", v.Id), ("name", style.Name), ("md5", v.Md5), ("psName", v.PsName),
            ("fileName", Path.GetFileName(v.FullPath)), ("format", v.Format), ("version", v.Version),
            ("glyphCount", v.GlyphCount), ("fontSenseId", v.FontSenseId), ("variety", v.IsVariable ? "VARIABLE" : "STATIC"),
            ("upgradeNote", null), ("materialNumber", v.Id), ("isCustom", family.Imported), ("globalCustomerId", state.Company.Id),
            ("typographicSubFamilyName", style.Name), ("typographyFamilyName", family.Name), ("channel", "DESKTOP"),
            ("expiryDate", v.ExpiryDate), ("variationIdentifier", DeterministicGuid("variation:" + v.Id)), ("versionSequence", 1), ("isUnavailable", v.IsUnavailable),
            ("importScope", family.Imported ? "GLOBAL" : null), ("isDeleted", false), ("isVariable", v.IsVariable),
            ("url", $"{baseUrl}/fonts/{family.Id}/{style.Id}/{v.Id}"),
            ("signedUrl", (Func<object?>)(() => signFile(baseUrl, v.Md5))),
            ("classification", (Func<object?>)(() => Classification(style))),
            ("weight", WeightOf(style)), ("stretch", style.Stretch),
            ("style", (Func<object?>)(() => { Node n = Style(style, All); n["family"] = Family(family, All); return n; })),
            ("activatedStatus", (Func<object?>)(() => ActivatedStatus([v]))),
            ("syncStatus", (Func<object?>)(() => N("SyncStatus", ("syncedOn", v.SyncedOn), ("syncedState", v.Synced ? "SYNCED" : "UNSYNCED"),
                ("after", v.ChangeSequence.ToString()), ("unSyncedOn", v.Synced ? null : v.UnsyncedOn)))),
            ("supportedLanguages", (Func<object?>)(() => N("LanguageConnection",
                ("nodes", v.Languages.ToList())))), // the language names: 024 reads nodes as a list of strings
            ("family", (Func<object?>)(() => N("FamilyConnection", ("totalCount", 1), ("nodes", new List<Node> { Family(family, All) })))),
            ("assets", (Func<object?>)(() => state.Assets.Where(a => a.StyleIds.Contains(style.Id)).Select(Asset).ToList())));
    }

    public Node Style(StyleRecord s, Func<VariationRecord, bool> scope) => N(s.Family.Imported ? "ImportedStyle" : "InventoryStyle",
        ("id", s.Id), ("name", s.Name), ("url", $"{baseUrl}/fonts/{s.Family.Id}/{s.Id}"), ("sortKey", s.SortKey.ToString()), ("isDefault", s.IsDefault),
        ("categories", s.Categories), ("isVariable", s.Variations.Any(v => v.IsVariable)),
        ("classification", (Func<object?>)(() => Classification(s))),
        ("visualProperties", (Func<object?>)(() => VisualProperties(s))),
        ("accessRequestStatus", (Func<object?>)(() => N("AccessRequestStatus", ("accesses", new List<object>()), ("isAccessRequested", s.AccessRequested)))),
        ("activatedStatus", (Func<object?>)(() => ActivatedStatus(s.Variations))),
        ("assets", (Func<object?>)(() => state.Assets.Where(a => a.StyleIds.Contains(s.Id)).Select(Asset).ToList())),
        ("variations", Connection("VariationConnection", () => s.Variations.Where(scope).ToList(), Variation)));

    public Node Family(FamilyRecord f, Func<VariationRecord, bool> scope)
    {
        List<StyleRecord> Styles() => f.Styles.Where(s => s.Variations.Any(scope)).ToList();
        return N(f.Imported ? "ImportedFamily" : "InventoryFamily",
            ("id", f.Id), ("name", f.Name), ("url", $"{baseUrl}/fonts/{f.Id}"),
            ("foundry", N("Foundry", ("id", f.Foundry), ("name", f.Foundry))),
            ("totalStyleCount", Styles().Count), ("totalVariationCount", f.Styles.SelectMany(s => s.Variations).Count(scope)),
            ("activatedStatus", (Func<object?>)(() => ActivatedStatus(f.Styles.SelectMany(s => s.Variations)))),
            ("styles", Connection("StyleConnection", Styles, s => Style(s, scope))));
    }

    public Node Asset(AssetRecord a)
    {
        var styleIds = a.StyleIds.ToHashSet();
        Func<VariationRecord, bool> inAsset = v => styleIds.Contains(v.Style.Id);
        return N(a.Type, ("id", a.Id), ("name", a.Name), ("accessIds", a.AccessIds), ("assetType", a.Type), ("status", a.Status),
            ("settings", N("ProjectSettings", ("status", a.Status), ("autoActivateFontsForMembers", a.Settings.AutoActivateFontsForMembers),
                ("allowFontAdditionsByCollaborators", a.Settings.AllowFontAdditionsByCollaborators), ("allowFontImportsByCollaborators", a.Settings.AllowFontImportsByCollaborators),
                ("allowFontDownloadsByCollaborators", a.Settings.AllowFontDownloadsByCollaborators), ("enableProjectLevelImportedFonts", a.Settings.EnableProjectLevelImportedFonts),
                ("expiryDate", a.Settings.ExpiryDate), ("publishedAt", a.Settings.PublishedAt), ("archivedAt", a.Settings.ArchivedAt))),
            ("families", Connection("FamilyConnection",
                () => state.Families.Where(f => f.Styles.Any(s => styleIds.Contains(s.Id))).ToList(), f => Family(f, inAsset))));
    }

    private static List<Node> Errors(IEnumerable<(string Field, string Message)> errors) =>
        errors.Select(e => N("ErrorDetail", ("code", "NOT_FOUND"), ("field", e.Field), ("message", e.Message))).ToList();

    // ---- queries ----

    private IEnumerable<VariationRecord> Ordered => state.Variations.OrderBy(v => v.ChangeSequence).ThenBy(v => v.Id, StringComparer.Ordinal);

    /// <summary>The requested variationIds (an empty list asks for all); otherwise synced variations, or after a cursor
    /// (the change sequence) every variation whose sync changed since, as getSyncedVariations; with since, every
    /// variation whose sync changed after it. styleFilter.matchVariation narrows each variation's family to the
    /// variation's own style.</summary>
    public object SyncedWithCursor(Node input, Node? styleFilter = null)
    {
        DateTimeOffset? since = DateTimeOffset.TryParse(Str(input, "since"), out DateTimeOffset s) ? s : null;
        bool? isActive = Bool(input, "isActive");
        Node? pageInfo = Obj(input, "pageInfo");
        int after = Int(pageInfo, "after") ?? Int(input, "after") ?? 0;
        int pageSize = Int(pageInfo, "pageSize") ?? Int(input, "pageSize") ?? 100;
        List<string>? ids = Strs(input, "variationIds") is { Count: > 0 } requested ? requested : null;
        var matching = Ordered.Where(v => ids is not null ? ids.Contains(v.Id)
                : since is null ? v.Synced || after > 0 : v.SyncedOn > since || v.UnsyncedOn > since)
            .Where(v => isActive is null || v.Synced == isActive).ToList();
        var page = matching.Where(v => v.ChangeSequence > after).Take(pageSize).ToList();
        int next = page.Count > 0 ? (int)page[^1].ChangeSequence : after;
        return N("VariationConnectionWithCursor", ("totalCount", matching.Count),
            ("pageInfo", N("PageInfoWithCursor", ("hasNextPage", matching.Any(v => v.ChangeSequence > next)), ("after", next), ("pageSize", pageSize))),
            ("nodes", page.Select(v => Bool(styleFilter, "matchVariation") == true ? WithOwnStyle(v) : Variation(v)).ToList()));
    }

    private Node WithOwnStyle(VariationRecord v)
    {
        Node n = Variation(v);
        n["family"] = N("FamilyConnection", ("totalCount", 1), ("nodes", new List<Node> { Family(v.Style.Family, x => x.Style == v.Style) }));
        return n;
    }

    /// <summary>input form (GetDownloadUrl): the given md5s or variation ids, paged by pageInfo; first/after form: a cursor
    /// page, the cursor being the change sequence: after a cursor, every variation whose sync changed since (unsynced ones
    /// carry activationState DEACTIVATED).</summary>
    public object SyncedVariations(Node args)
    {
        Node? input = Obj(args, "input");
        List<string>? md5s = Strs(input, "md5s") ?? Strs(args, "md5s") ?? Strs(input, "md5Hashes");
        List<string>? ids = Strs(input, "variationIds");
        bool? isActive = Bool(args, "isActive") ?? Bool(input, "isActive");
        int after = int.TryParse(Str(args, "after"), out int a) ? a : 0;
        var matching = Ordered.Where(v => v.ChangeSequence > after)
            .Where(v => md5s is null && ids is null ? v.Synced || after > 0
                : (md5s?.Contains(v.Md5, StringComparer.OrdinalIgnoreCase) ?? false) || (ids?.Contains(v.Id) ?? false))
            .Where(v => isActive is null || v.Synced == isActive).ToList();
        if (input is not null)
        {
            (int skip, int limit) = Paging(input);
            return N("VariationConnection", ("totalCount", matching.Count), ("pageInfo", PageInfo(skip, limit, matching.Count)),
                ("nodes", matching.Skip(skip).Take(limit).Select(Variation).ToList()));
        }

        int first = Int(args, "first") ?? 100;
        var page = matching.Take(first).ToList();
        long end = page.Count > 0 ? page[^1].ChangeSequence : after;
        return N("VariationCursorConnection", ("totalCount", matching.Count),
            ("pageInfo", N("PaginationCursorResponse", ("hasNextPage", page.Count < matching.Count), ("endCursor", end.ToString()))),
            ("nodes", page.Select(Variation).ToList()));
    }

    /// <summary>Families by ids, names, md5s, PostScript names, font-sense ids or lists; variations narrowed to the match.</summary>
    public object Families(Node input)
    {
        List<string>? ids = Strs(input, "ids") ?? Strs(input, "familyIds");
        List<string>? md5s = Strs(input, "md5Hashes") ?? Strs(input, "md5s");
        List<string>? psNames = Strs(input, "psNames");
        List<string>? fontSenseIds = Strs(input, "fontSenseIds");
        List<string>? listIds = Strs(input, "listIds") ?? Strs(input, "projectIds");
        string? name = Str(input, "name");
        HashSet<string>? listStyles = listIds is null ? null
            : state.Assets.Where(a => listIds.Contains(a.Id)).SelectMany(a => a.StyleIds).ToHashSet();
        bool narrow = Bool(input, "returnAllVariations") != true;
        Func<VariationRecord, bool> match = v =>
            (md5s is null || md5s.Contains(v.Md5, StringComparer.OrdinalIgnoreCase))
            && (psNames is null || psNames.Contains(v.PsName, StringComparer.OrdinalIgnoreCase))
            && (fontSenseIds is null || fontSenseIds.Contains(v.FontSenseId))
            && (listStyles is null || listStyles.Contains(v.Style.Id));
        Func<VariationRecord, bool> scope = narrow ? match : All;
        var families = state.Families
            .Where(f => ids is null || ids.Contains(f.Id))
            .Where(f => name is null || f.Name.Contains(name, StringComparison.OrdinalIgnoreCase))
            .Where(f => f.Styles.SelectMany(s => s.Variations).Any(match))
            .ToList();
        return Connection("FamilyConnection", () => families, f => Family(f, scope),
            ("totalStyleCount", l => l.Sum(f => f.Styles.Count(s => s.Variations.Any(scope)))),
            ("totalVariationCount", l => l.Sum(f => f.Styles.SelectMany(s => s.Variations).Count(scope))))(input);
    }

    public object StylesOfAllFontLists(Node input)
    {
        var styleIds = state.Assets.Where(a => a.Type == "FontList").SelectMany(a => a.StyleIds).ToHashSet();
        var styles = state.Styles.Where(s => styleIds.Contains(s.Id)).ToList();
        return N("getStylesOfAllFontListsResponse", ("totalCount", styles.Count),
            ("styles", Connection("StyleConnection", () => styles, s => Style(s, All))(input)));
    }

    public object Assets(Node input)
    {
        List<string>? types = Strs(input, "types");
        List<string>? assetIds = Strs(input, "assetIds");
        string? status = Str(input, "status");
        string? term = Str(input, "searchTerm");
        var assets = state.Assets
            .Where(a => types is null || types.Contains(a.Type, StringComparer.OrdinalIgnoreCase))
            .Where(a => assetIds is null || assetIds.Contains(a.Id))
            .Where(a => status is null || string.Equals(a.Status, status, StringComparison.OrdinalIgnoreCase))
            .Where(a => term is null || a.Name.Contains(term, StringComparison.OrdinalIgnoreCase))
            .ToList();
        return Connection("AssetConnection", () => assets, Asset)(input);
    }

    public object? Asset(Node input)
    {
        string? id = Str(input, "assetId") ?? Str(input, "id");
        AssetRecord? asset = state.Assets.FirstOrDefault(a => a.Id == id);
        return asset is null ? throw new GraphQlError($"Asset '{id}' was not found", "NOT_FOUND") : Asset(asset);
    }

    public object? ProjectByDocumentId(string? documentId)
    {
        AssetRecord? asset = state.Assets.FirstOrDefault(a => documentId is not null && a.DocumentIds.Contains(documentId));
        return asset is null ? null : N("ProjectDocumentLink", ("id", $"{asset.Id}:{documentId}"), ("documentId", documentId),
            ("projectId", asset.Id), ("projectName", asset.Name), ("project", Asset(asset)), ("asset", Asset(asset)));
    }

    /// <summary>The user's profile in the organisation of the request's token.</summary>
    public object Profile(string? orgId)
    {
        UserRecord u = state.User;
        MembershipRecord m = state.Membership(orgId) ?? state.Membership(null)!;
        CompanyRecord c = m.Company;
        EntitlementRecord e = c.Entitlement;
        CustomerSettingsRecord cs = c.Settings;
        return N("UserProfile", ("id", m.ProfileId), ("isActive", u.IsActive), ("byofEulaAccepted", u.ByofEulaAccepted), ("tempUserExpiryDate", u.TempUserExpiryDate),
            ("user", N("User", ("id", u.Id), ("email", u.Email), ("firstName", u.FirstName), ("lastName", u.LastName),
                ("jobTitle", u.JobTitle), ("onboardingRequired", u.OnboardingRequired))),
            ("role", N("Role", ("id", DeterministicGuid("role:" + m.Role)), ("name", m.Role),
                ("permissions", u.Permissions.Select(id => N("Permission", ("id", id))).ToList()),
                ("permissionGroups", new List<Node> { N("PermissionGroup", ("id", 1), ("name", "Fonts")) }))),
            ("customer", N("Customer", ("id", c.Id), ("name", c.Name), ("displayName", c.Name), ("isTrial", c.IsTrial),
                ("productType", c.ProductType), ("customLogoUrl", null), ("customLogoUploadedAt", null),
                ("entitlement", N("Entitlement", ("seatsAvailable", c.SeatsAvailable), ("allowImportedFonts", e.AllowImportedFonts),
                    ("isLicenseManagementEnabled", e.IsLicenseManagementEnabled), ("allowDownload", e.AllowDownload), ("allowWebFontAccess", e.AllowWebFontAccess),
                    ("pageViewLimit", e.PageViewLimit), ("webImpressionLimit", e.WebImpressionLimit), ("allowSelfHostingKits", e.AllowSelfHostingKits),
                    ("isAISearchEnabled", e.IsAISearchEnabled), ("isWhatTheFontEnabled", e.IsWhatTheFontEnabled),
                    ("isFontBridgeEnabled", e.IsFontBridgeEnabled), ("fontBridgeSeatCount", c.SeatsAvailable))),
                ("settings", N("CustomerSettings", ("allowFontFormatSelectionInFontList", cs.AllowFontFormatSelectionInFontList),
                    ("isProjectManagementEnabled", cs.IsProjectManagementEnabled), ("isSSOEnabled", cs.IsSSOEnabled),
                    ("shareIntentForProduction", cs.ShareIntentForProduction), ("markUnmarkFontsAsProduction", cs.MarkUnmarkFontsAsProduction))))),
            ("teams", new List<Node> { N("Team", ("id", m.Workspace.Id), ("name", m.Workspace.Name)) }),
            ("preference", N("UserPreference", ("appPreference", "DESKTOP"),
                ("notificationPreferences", N("Preferences", ("rows", new List<Node>()))))));
    }

    /// <summary>Variations of other families with the same weight and style as the given variation.</summary>
    public object SimilarFonts(Node input)
    {
        Node? filter = Obj(input, "filter") ?? input;
        VariationRecord? source = state.VariationById(Str(filter, "id")) ?? state.VariationByMd5(Str(filter, "md5") ?? Strs(filter, "md5s")?.FirstOrDefault());
        if (source is null)
        {
            throw new GraphQlError("Variation was not found", "NOT_FOUND");
        }

        var similar = state.Variations.Where(v => v.Style.Family != source.Style.Family
                                                  && v.Style.Weight == source.Style.Weight && v.Style.Style == source.Style.Style).ToList();
        return Connection("VariationConnection", () => similar, Variation)(input);
    }

    /// <summary>Compares the two fonts of each pair on what the files and records say.</summary>
    public object FontDifference(Node input)
    {
        var results = new List<Node>();
        foreach (Node pair in (input.GetValueOrDefault("pairs") as List<object?> ?? []).OfType<Node>())
        {
            string? fromMd5 = Str(pair, "fromMd5");
            string? toMd5 = Str(pair, "toMd5");
            VariationRecord? from = state.VariationByMd5(fromMd5);
            VariationRecord? to = state.VariationByMd5(toMd5);
            var changes = new List<Node>();
            void Compare(string category, string field, object? a, object? b)
            {
                if (!Equals(a, b)) changes.Add(N("FontDifferenceChangeItem", ("changeType", "MODIFIED"), ("category", category), ("field", field)));
            }

            if (from is null || to is null)
            {
                changes.Add(N("FontDifferenceChangeItem", ("changeType", from is null ? "ADDED" : "REMOVED"), ("category", "FONT"), ("field", "md5")));
            }
            else
            {
                Compare("NAMING", "familyName", from.Style.Family.Name, to.Style.Family.Name);
                Compare("NAMING", "styleName", from.Style.Name, to.Style.Name);
                Compare("NAMING", "psName", from.PsName, to.PsName);
                Compare("METADATA", "version", from.Version, to.Version);
                Compare("GLYPHS", "glyphCount", from.GlyphCount, to.GlyphCount);
                Compare("METRICS", "weight", from.Style.Weight, to.Style.Weight);
                Compare("METRICS", "width", from.Style.Stretch, to.Style.Stretch);
                Compare("FORMAT", "format", from.Format, to.Format);
            }

            string severity = from is null || to is null || changes.Any(c => (string)c["category"]! is "NAMING" or "METRICS") ? "MAJOR"
                : changes.Count > 0 ? "MINOR" : "NONE";
            results.Add(N("FontDifferencePair", ("fromMd5", fromMd5), ("toMd5", toMd5), ("severity", severity), ("changes", changes)));
        }

        return results;
    }

    public object DocumentMetadata(string? fileIdentifier) =>
        fileIdentifier is not null && state.DocumentMetadata.TryGetValue(fileIdentifier, out Node? saved)
            ? N("DocumentMetadataResponse", ("success", true), ("errors", new List<Node>()), ("metadata", saved))
            : N("DocumentMetadataResponse", ("success", false), ("metadata", null),
                ("errors", Errors([("fileIdentifier", $"No metadata for '{fileIdentifier}'")])));

    /// <summary>Signed download URLs for the given md5s (getDownloadUrl); unknown md5s are reported as errors.</summary>
    public object DownloadUrls(Node input)
    {
        var urls = new List<Node>();
        var missing = new List<(string, string)>();
        foreach (string md5 in Strs(input, "md5s") ?? [])
        {
            if (state.VariationByMd5(md5) is { } v) urls.Add(N("DownloadUrl", ("md5", v.Md5), ("url", signFile(baseUrl, v.Md5))));
            else missing.Add(("md5s", $"'{md5}' was not found"));
        }

        return N("DownloadUrlResponse", ("success", missing.Count == 0), ("errors", Errors(missing)), ("downloadUrls", urls));
    }

    // ---- mutations ----

    private Node SyncResult(string typeName, bool synced, List<VariationRecord> changed, List<(string, string)> missing)
    {
        var styles = changed.Select(v => v.Style).Distinct().ToList();
        var families = styles.Select(s => s.Family).Distinct().ToList();
        var touched = changed.ToHashSet();
        return N(typeName, ("success", missing.Count == 0), ("errors", Errors(missing)),
            ("styles", Connection("StyleConnection", () => styles, s => Style(s, touched.Contains))(new Node())),
            ("families", Connection("FamilyConnection", () => families, f => Family(f, touched.Contains))(new Node())));
    }

    private Node SetAll(string typeName, bool synced, IEnumerable<string> ids, Func<string, IEnumerable<VariationRecord>?> find, string field)
    {
        var changed = new List<VariationRecord>();
        var missing = new List<(string, string)>();
        foreach (string id in ids)
        {
            IEnumerable<VariationRecord>? found = find(id);
            if (found is null)
            {
                missing.Add((field, $"'{id}' was not found"));
                continue;
            }

            foreach (VariationRecord v in found)
            {
                state.SetSynced(v, synced);
                changed.Add(v);
            }
        }

        return SyncResult(typeName, synced, changed, missing);
    }

    public object SetFamilies(Node input, bool synced) =>
        SetAll(synced ? "ActivateFamilyResponse" : "DeactivateFamiliesResponse", synced, Strs(input, "familyIds") ?? [],
            id => state.FamilyById(id)?.Styles.SelectMany(s => s.Variations).ToList(), "familyIds");

    public object SetStyles(Node input, bool synced) =>
        SetAll(synced ? "ActivateStyleResponse" : "DeactivateStyleResponse", synced, Strs(input, "styleIds") ?? [],
            id => state.StyleById(id)?.Variations, "styleIds");

    public object SetVariations(Node input, bool synced)
    {
        var keys = (input.GetValueOrDefault("variations") as List<object?> ?? []).OfType<Node>()
            .Select(v => Str(v, "md5") ?? Str(v, "id") ?? string.Empty)
            .Concat(Strs(input, "md5s") ?? [])
            .Concat(Strs(input, "variationIds") ?? [])
            .ToList();
        return SetAll(synced ? "ActivateVariationResponse" : "DeactivateVariationResponse", synced, keys,
            key => (state.VariationByMd5(key) ?? state.VariationById(key)) is { } v ? [v] : null, "variations");
    }

    public object SaveDocumentMetadata(Node input)
    {
        string? fileIdentifier = Str(input, "fileIdentifier");
        if (string.IsNullOrEmpty(fileIdentifier))
        {
            return N("DocumentMetadataResponse", ("success", false), ("metadata", null), ("errors", Errors([("fileIdentifier", "fileIdentifier is required")])));
        }

        var saved = new Node(input) { ["__typename"] = "DocumentMetadata", ["version"] = Str(input, "version"), ["type"] = Str(input, "type") };
        saved["fontsInfo"] = (input.GetValueOrDefault("fontsInfo") as List<object?> ?? []).OfType<Node>()
            .Select(f => new Node(f) { ["__typename"] = "DocumentMetadataFontInfo" }).ToList();
        state.DocumentMetadata[fileIdentifier] = saved;
        string? projectId = Str(input, "documentProjectId");
        AssetRecord? project = state.Assets.FirstOrDefault(a => a.Id == projectId);
        if (project is not null && !project.DocumentIds.Contains(fileIdentifier))
        {
            project.DocumentIds.Add(fileIdentifier);
        }

        return N("DocumentMetadataResponse", ("success", true), ("errors", new List<Node>()), ("metadata", saved), ("fileIdentifier", fileIdentifier));
    }

    public object RequestFontAccess(Node input)
    {
        var styleIds = (Strs(input, "styleIds") ?? [])
            .Concat((Strs(input, "md5s") ?? []).Select(m => state.VariationByMd5(m)?.Style.Id ?? m)).Distinct().ToList();
        var results = new List<Node>();
        var missing = new List<(string, string)>();
        foreach (string id in styleIds)
        {
            StyleRecord? style = state.StyleById(id);
            if (style is null)
            {
                missing.Add((id, $"'{id}' was not found"));
                continue;
            }

            bool already = style.AccessRequested;
            style.AccessRequested = true;
            results.Add(N("AccessRequestOperationResult", ("styleId", id), ("success", true), ("alreadyRequested", already),
                ("status", "PENDING")));
        }

        return N("ManageAccessRequestsResponse", ("success", missing.Count == 0), ("successCount", results.Count), ("failureCount", missing.Count),
            ("results", results), ("errors", Errors(missing)));
    }

    private static Guid DeterministicGuid(string text) => new(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(text)));
}
