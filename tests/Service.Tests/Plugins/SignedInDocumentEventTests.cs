using System.Text.Json;
using Service.Tests.Auth;
using Service.Tests.Support;
using Service.Tests.Sync;

namespace Service.Tests.Plugins;

/// <summary>
/// Issue 12 (signed in) through the running service: a Pages dealer (056 reads the fonts of an iWork
/// event from the event itself; InDesign and the other plug-ins have the helper read them from the
/// document, which the helper stand-in does not do) sends DOCUMENT_OPENED naming two fonts of the
/// seed user's library that are not synced (DejaVu Serif Book and Bold) and one nobody knows. The
/// event keys are the ones 056's FontEventPayload reads: filePath, documentName, locations {missing, total}.
/// </summary>
public static class DocumentEvents
{
    public const string SerifMd5 = "c1ae83f7906cccd91659f2e61f93a2ba";
    public const string SerifBoldMd5 = "5ffa57f6833dbddfac376e25024fb012";
    public const string Unknown = "Unknown-Regular";

    /// <summary>The seed project's document (stubs/ServerStandIn/data/seed.json, project "Brand refresh").</summary>
    public const string ProjectDocumentId = "doc-brand-refresh-0001";

    /// <summary>
    /// The Pages document; with a document identifier it is a package folder whose Metadata/DocumentIdentifier
    /// holds it, which 017's MacDocumentIdentifierExtractor reads.
    /// </summary>
    public static Dictionary<string, object> Document(ServiceFixture service, string? documentIdentifier = null)
    {
        string documentPath = Path.Combine(service.Home, "Documents", "Brochure.pages");
        Directory.CreateDirectory(Path.GetDirectoryName(documentPath)!);
        if (documentIdentifier is null)
        {
            File.WriteAllText(documentPath, "");
        }
        else
        {
            Directory.CreateDirectory(Path.Combine(documentPath, "Metadata"));
            File.WriteAllText(Path.Combine(documentPath, "Metadata", "DocumentIdentifier"), documentIdentifier);
        }

        var fonts = new[] { "DejaVuSerif", "DejaVuSerif-Bold", Unknown };
        return new Dictionary<string, object>
        {
            ["appId"] = "pages",
            ["appName"] = "Pages",
            ["appVersion"] = "14.0",
            ["pluginVersion"] = "1.0.0",
            ["filePath"] = documentPath,
            ["documentName"] = "Brochure.pages",
            ["locations"] = new { missing = fonts, total = fonts },
        };
    }

    /// <summary>Signs in, sends DOCUMENT_OPENED and returns the FontData of the last DOCUMENT_OPENED_RESPONSE (after the early and intermediate ones).</summary>
    public static JsonElement Open(AuthFixture service, Dealer tray, Dealer plugin, Dictionary<string, object> document)
    {
        Assert.True(AuthFixture.SignIn(tray).Json.GetProperty("Success").GetBoolean());
        var opened = plugin.Request("DOCUMENT_OPENED", document, timeout: TimeSpan.FromSeconds(60));
        Assert.Equal("DOCUMENT_OPENED_RESPONSE", opened.EventType);
        // The last response is the one whose unavailable-fonts section is complete.
        var final = plugin.WaitFor(r => r.CorrelationId == opened.CorrelationId
                                        && r.Json.GetProperty("response").TryGetProperty("Data", out var data)
                                        && data.ValueKind == JsonValueKind.Object
                                        && data.GetProperty("FontData").GetProperty("UnAvailable").GetProperty("Status").GetString() == "Completed",
            TimeSpan.FromSeconds(60));
        return final.Json.GetProperty("response").GetProperty("Data").GetProperty("FontData");
    }
}

public sealed class SignedInDocumentOpenedTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    /// <summary>
    /// The document belongs to the seed project: the incorrect-project-fonts check reads the project's font list
    /// (GetFontProjectAllStyles) and completes; its fonts are this machine's (source Local), which the check leaves out.
    /// </summary>
    [Fact]
    public void Document_opened_resolves_the_library_fonts_and_lists_the_unknown_one_as_unavailable()
    {
        using var tray = service.Connect("MT_TRAY_PLUGIN");
        using var plugin = service.Connect("Pages");
        var fontData = DocumentEvents.Open(service, tray, plugin, DocumentEvents.Document(service, DocumentEvents.ProjectDocumentId));

        var unavailable = fontData.GetProperty("UnAvailable");
        Assert.Equal("Completed", unavailable.GetProperty("Status").GetString());
        Assert.Equal([DocumentEvents.Unknown], unavailable.GetProperty("Data").EnumerateArray().Select(f => f.GetProperty("PostScriptName").GetString()));
        var documentFonts = fontData.GetProperty("DocumentsFonts").GetProperty("Data").EnumerateArray().ToList();
        Assert.Contains(documentFonts, f => f.GetProperty("PostScriptName").GetString() == "DejaVuSerif" && f.GetProperty("Md5").GetString() == DocumentEvents.SerifMd5);
        Assert.Contains(documentFonts, f => f.GetProperty("PostScriptName").GetString() == "DejaVuSerif-Bold" && f.GetProperty("Md5").GetString() == DocumentEvents.SerifBoldMd5);
        var incorrect = fontData.GetProperty("IncorrectProjectFonts");
        Assert.Equal(("Completed", 0), (incorrect.GetProperty("Status").GetString(), incorrect.GetProperty("Count").GetInt32()));
    }
}

/// <summary>
/// The rest of issue 12's signed-in case: the library fonts the document names get activated through
/// the helper (the final DOCUMENT_OPENED_RESPONSE lists them as auto-activated, the unknown one as
/// unavailable) and DOCUMENT_CLOSED deactivates these temporary activations (the helper's fonts folder
/// holds them, then no more). The seed fonts are this machine's own DejaVu files, so the service runs
/// with a helper that lists no system font folder: otherwise they count as installed and active.
/// </summary>
public sealed class DocumentActivationTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    private static List<string> Names(JsonElement category) =>
        category.GetProperty("Data").EnumerateArray().Select(f => f.GetProperty("PostScriptName").GetString()!).Order().ToList();

    [Fact]
    public void Document_opened_activates_the_library_fonts_and_document_closed_deactivates_them()
    {
        service.Stop();
        service.Environment["FONTIOCORE_SYSTEM_FONTS_DIRS"] = "";
        service.Start();
        using var tray = service.Connect("MT_TRAY_PLUGIN");
        using var plugin = service.Connect("Pages");
        var document = DocumentEvents.Document(service);
        var final = DocumentEvents.Open(service, tray, plugin, document);

        Assert.Equal(["DejaVuSerif", "DejaVuSerif-Bold"], Names(final.GetProperty("AutoActivated")));
        Assert.Equal([DocumentEvents.Unknown], Names(final.GetProperty("UnAvailable")));
        Assert.True(SyncChecks.Registered(service, DocumentEvents.SerifMd5) && SyncChecks.Registered(service, DocumentEvents.SerifBoldMd5));

        plugin.Send("DOCUMENT_CLOSED", document);
        SyncChecks.WaitUntil(() => !SyncChecks.Registered(service, DocumentEvents.SerifMd5) && !SyncChecks.Registered(service, DocumentEvents.SerifBoldMd5),
            "the document's temporary fonts deactivated after DOCUMENT_CLOSED");
    }
}
