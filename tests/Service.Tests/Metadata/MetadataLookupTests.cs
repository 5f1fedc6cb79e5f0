using System.Text.Json;
using Service.Tests.Auth;
using Service.Tests.Support;

namespace Service.Tests.Metadata;

/// <summary>
/// The metadata look-ups of 054 through the running, signed-in service: font diff,
/// similar fonts (SimilarFontsFetcherActor), request access and project font status each answer
/// with the stand-in server's data (stubs/ServerStandIn/data/seed.json) for the fonts given, and an
/// unknown font gets the handler's error reply.
/// </summary>
public sealed class MetadataLookupTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    private const string SansMd5 = "4cc160d1da14d4598cef75f69c3c6385";
    internal const string SerifMd5 = "c1ae83f7906cccd91659f2e61f93a2ba";
    internal const string UnknownMd5 = "00000000000000000000000000000000";

    private Dealer SignedIn(string identity)
    {
        var dealer = service.Connect(identity);
        if (AuthFixture.State(dealer) != "LoggedIn")
        {
            Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());
        }

        return dealer;
    }

    private static JsonElement Prop(JsonElement json, string name) =>
        json.EnumerateObject().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Value;

    [Fact]
    public void Font_diff_compares_the_given_pairs()
    {
        using var dealer = SignedIn("MT_TRAY_META_DIFF");
        var reply = dealer.Request("FONT_DIFF", new { pairs = new[] { new { fromMd5 = SansMd5, toMd5 = SerifMd5 }, new { fromMd5 = SansMd5, toMd5 = UnknownMd5 } } });

        Assert.Equal("FONT_DIFF_RESPONSE", reply.EventType);
        Assert.True(Prop(reply.Json, "Success").GetBoolean(), reply.Data);
        var pairs = Prop(Prop(reply.Json, "Data"), "Pairs").EnumerateArray().ToList();
        Assert.Equal(2, pairs.Count);
        Assert.Equal(SerifMd5, Prop(pairs[0], "ToMd5").GetString());
        Assert.Contains(Prop(pairs[0], "Changes").EnumerateArray(), c => Prop(c, "Field").GetString() == "familyName");
        // The stand-in marks a pair with an unknown font as a major change of the md5.
        Assert.Equal(UnknownMd5, Prop(pairs[1], "ToMd5").GetString());
        Assert.Contains(Prop(pairs[1], "Changes").EnumerateArray(), c => Prop(c, "Field").GetString() == "md5");
    }

    [Fact]
    public void Similar_fonts_lists_the_stand_ins_matches_and_an_error_for_an_unknown_md5()
    {
        using var dealer = SignedIn("MT_TRAY_META_SIMILAR");
        var reply = dealer.Request("GET_SIMILAR_FONTS", new { md5s = new[] { SansMd5, UnknownMd5 } }, timeout: TimeSpan.FromSeconds(40));

        Assert.Equal("GET_SIMILAR_FONTS_RESPONSE", reply.EventType);
        Assert.True(Prop(reply.Json, "Success").GetBoolean(), reply.Data);
        var results = Prop(Prop(reply.Json, "Data"), "Results").EnumerateArray().ToList();
        var sans = results.Single(r => Prop(r, "InputMd5").GetString() == SansMd5);
        var similar = Prop(sans, "SimilarFonts").EnumerateArray().Select(f => Prop(f, "PsName").GetString()).ToList();
        // Book weight, other families: DejaVu Serif Book, DejaVu Sans Mono Book, Inter Roman.
        Assert.True(similar.Contains("DejaVuSerif") && similar.Contains("DejaVuSansMono"), reply.Data);
        Assert.DoesNotContain("DejaVuSans-Bold", similar);
        var unknown = results.Single(r => Prop(r, "InputMd5").GetString() == UnknownMd5);
        // The server's error reaches the front end.
        Assert.Equal("Variation was not found", Prop(unknown, "Error").GetString());
    }

    [Fact]
    public void Request_access_is_pending_for_a_known_style_and_failed_for_an_unknown_one()
    {
        using var dealer = SignedIn("MT_TRAY_META_ACCESS");
        var reply = dealer.Request("FONT_REQUEST_ACCESS", new
        {
            source = "UI",
            fonts = new[] { new { styleId = "sty-dejavu-serif-bold", md5 = (string?)null }, new { styleId = "sty-unknown", md5 = (string?)null } }
        });

        Assert.Equal("FONT_REQUEST_ACCESS_RESPONSE", reply.EventType);
        Assert.True(reply.Json.TryGetProperty("Data", out var data) && data.ValueKind == JsonValueKind.Object, reply.Data);
        var fonts = Prop(data, "Fonts").EnumerateArray().ToList();
        var known = fonts.Single(f => Prop(f, "StyleId").GetString() == "sty-dejavu-serif-bold");
        Assert.True(Prop(known, "Success").GetBoolean(), reply.Data);
        var unknown = fonts.Single(f => Prop(f, "StyleId").GetString() == "sty-unknown");
        Assert.False(Prop(unknown, "Success").GetBoolean(), reply.Data);
    }

    [Fact]
    public void Project_font_status_activates_a_projects_style_and_errors_for_an_unknown_family()
    {
        using var dealer = SignedIn("MT_TRAY_META_PROJECT");
        var reply = dealer.Request("ACTIVATE_PROJECT_FONTS_REQUEST", new
        {
            type = "style", action = "activate", familyIds = new[] { "fam-dejavu-serif" }, styleIds = new[] { "sty-dejavu-serif-book" }
        }, timeout: TimeSpan.FromSeconds(60));

        Assert.Equal("ACTIVATE_PROJECT_FONTS_RESPONSE", reply.EventType);
        Assert.True(Prop(reply.Json, "Success").GetBoolean(), reply.Data);
        Assert.Contains("sty-dejavu-serif-book", reply.Data);

        var unknown = dealer.Request("ACTIVATE_PROJECT_FONTS_REQUEST", new
        {
            type = "family", action = "activate", familyIds = new[] { "fam-unknown" }
        }, timeout: TimeSpan.FromSeconds(60));
        Assert.Equal("ACTIVATE_PROJECT_FONTS_RESPONSE", unknown.EventType);
        Assert.False(Prop(unknown.Json, "Success").GetBoolean(), unknown.Data);
    }
}

/// <summary>
/// The signed-in service whose helper lists none of this machine's fonts (FONTIOCORE_SYSTEM_FONTS_DIRS
/// points nowhere while the fixture starts it): the stand-in's seed fonts are this machine's
/// /usr/share/fonts files, and an installed font's metadata would come from the installed-fonts table.
/// </summary>
public sealed class NoSystemFontsFixture : IDisposable
{
    public NoSystemFontsFixture()
    {
        System.Environment.SetEnvironmentVariable("FONTIOCORE_SYSTEM_FONTS_DIRS", Path.Combine(Path.GetTempPath(), "no-fonts-" + Guid.NewGuid()));
        try { Service = new AuthFixture(); }
        finally { System.Environment.SetEnvironmentVariable("FONTIOCORE_SYSTEM_FONTS_DIRS", null); }
    }

    public AuthFixture Service { get; }

    public void Dispose() => Service.Dispose();
}

/// <summary>Metadata by MD5 (FETCH_METADATA, 054's PluginRequestHandler): fonts neither in the database nor installed are looked up with GetVariationsMetaData.</summary>
public sealed class MetadataByMd5Tests(NoSystemFontsFixture fixture) : IClassFixture<NoSystemFontsFixture>
{
    [Fact]
    public void Metadata_by_md5_returns_the_stand_ins_font_and_nothing_for_an_unknown_md5()
    {
        using var dealer = fixture.Service.Connect("MT_TRAY_META_MD5");
        Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());
        var reply = dealer.Request("FETCH_METADATA", new { source = "plugin", fonts = new[] { new { md5 = MetadataLookupTests.SerifMd5 }, new { md5 = MetadataLookupTests.UnknownMd5 } } },
            timeout: TimeSpan.FromSeconds(40));

        Assert.Equal("FETCH_METADATA_RESPONSE", reply.EventType);
        Assert.True(reply.Json.GetProperty("Success").GetBoolean(), reply.Data);
        var font = Assert.Single(reply.Json.GetProperty("Data").GetProperty("Fonts").EnumerateArray());
        Assert.Equal((MetadataLookupTests.SerifMd5, "DejaVuSerif", "DejaVu Serif", "sty-dejavu-serif-book"),
            (font.GetProperty("FontMd5").GetString(), font.GetProperty("PsName").GetString(), font.GetProperty("FamilyName").GetString(), font.GetProperty("StyleId").GetString()));
    }
}
