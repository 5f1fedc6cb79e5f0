using System.Text.Json;
using System.Text.Json.Nodes;
using Service.Tests.Auth;
using Service.Tests.Support;
using Service.Tests.Sync;

namespace Service.Tests.Plugins;

/// <summary>
/// Signed-in document events through the running service. The documents name fonts of the seed
/// user's library that are not synced (DejaVu Serif Book and Bold, Inter Regular), one nobody knows and an expired one. The seed
/// fonts are this machine's own DejaVu files, so the service runs with a helper that lists no system
/// font folder (otherwise they count as installed and active) and with its own Spotlight stand-in index.
/// </summary>
public static class DocumentEvents
{
    public const string SerifMd5 = "c1ae83f7906cccd91659f2e61f93a2ba";
    public const string SerifBoldMd5 = "5ffa57f6833dbddfac376e25024fb012";
    /// <summary>Inter Regular, a font of the seed project (and of the library, not synced).</summary>
    public const string InterMd5 = "a18689103f633218f945c85d02256ea1";
    public const string Unknown = "Unknown-Regular";
    /// <summary>A seed font whose licence ended (the seed's expiryDate is past).</summary>
    public const string Expired = "DejaVuSansMono-Bold";

    /// <summary>Restarts the service without system font folders and with a Spotlight index of its own.</summary>
    public static void WithoutSystemFonts(ServiceFixture service)
    {
        service.Stop();
        service.Environment["FONTIOCORE_SYSTEM_FONTS_DIRS"] = "";
        service.Environment["SPOTLIGHT_STANDIN_INDEX"] = Path.Combine(service.Root, "spotlight.json");
        service.Start();
    }

    /// <summary>The seed project's document (stubs/ServerStandIn/data/seed.json, project "Brand refresh").</summary>
    public const string ProjectDocumentId = "doc-brand-refresh-0001";

    /// <summary>
    /// A Pages document of the seed project whose fonts the Spotlight stand-in's index lists (kMDItemFonts), as the
    /// iWork monitor reads them (Inter Regular of the project, DejaVu Serif Bold of the library only, the unknown and
    /// the expired font): a package folder whose Metadata/DocumentIdentifier (read by 017's
    /// MacDocumentIdentifierExtractor) holds the project's document id.
    /// </summary>
    public static string PagesDocument(ServiceFixture service)
    {
        string path = Path.Combine(service.Home, "Documents", "Brochure.pages");
        Directory.CreateDirectory(Path.Combine(path, "Metadata"));
        File.WriteAllText(Path.Combine(path, "Metadata", "DocumentIdentifier"), ProjectDocumentId);
        var index = new JsonObject { [path] = new JsonObject { ["kMDItemFonts"] = new JsonArray("Inter-Regular", "DejaVuSerif-Bold", Unknown, Expired) } };
        File.WriteAllText(service.Environment["SPOTLIGHT_STANDIN_INDEX"]!, index.ToJsonString());
        return path;
    }

    /// <summary>
    /// Sends DOCUMENT_OPENED and returns the Data of the last DOCUMENT_OPENED_RESPONSE (after the
    /// early and intermediate ones).
    /// </summary>
    public static JsonElement Open(Dealer dealer, object document)
    {
        string correlationId = dealer.Send("DOCUMENT_OPENED", document);
        // The last response is the one whose unavailable-fonts section is complete.
        var final = dealer.WaitFor(r => r.CorrelationId == correlationId
                                        && r.Json.GetProperty("response").TryGetProperty("Data", out var data)
                                        && data.ValueKind == JsonValueKind.Object
                                        && data.GetProperty("FontData").GetProperty("UnAvailable").GetProperty("Status").GetString() == "Completed",
            TimeSpan.FromSeconds(60));
        Assert.Equal("DOCUMENT_OPENED_RESPONSE", final.EventType);
        return final.Json.GetProperty("response").GetProperty("Data");
    }

    public static List<string> Names(JsonElement category) =>
        category.GetProperty("Data").EnumerateArray().Select(f => f.GetProperty("PostScriptName").GetString()!).Order().ToList();
}

/// <summary>
/// The iWork monitor: the panel asks for a scan of a Pages document (DOCUMENT_OPENED from
/// PANEL_ELECT_SBWIND with host PAGES), the monitor reads the document's fonts through Spotlight and
/// hands them on as FONTS_MISSING from PAGES; the answers go to the panel. The document's library fonts
/// are resolved and activated through the helper (its fonts folder holds them), the unknown one is
/// unavailable; DOCUMENT_CLOSE (as the monitor sends it) deactivates these temporary activations.
/// </summary>
public sealed class DocumentActivationTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void IWork_document_opened_reports_and_activates_its_library_fonts_and_document_closed_deactivates_them()
    {
        DocumentEvents.WithoutSystemFonts(service);
        using var tray = service.Connect("MT_TRAY_PLUGIN");
        using var panel = service.Connect("PANEL_ELECT_SBWIND");
        using var pages = service.Connect("PAGES");
        string path = DocumentEvents.PagesDocument(service);
        Assert.True(AuthFixture.SignIn(tray).Json.GetProperty("Success").GetBoolean());

        var fontData = DocumentEvents.Open(panel, new { host = "PAGES", path }).GetProperty("FontData");

        var documentFonts = fontData.GetProperty("DocumentsFonts").GetProperty("Data").EnumerateArray().ToList();
        Assert.Contains(documentFonts, f => f.GetProperty("PostScriptName").GetString() == "Inter-Regular" && f.GetProperty("Md5").GetString() == DocumentEvents.InterMd5);
        Assert.Contains(documentFonts, f => f.GetProperty("PostScriptName").GetString() == "DejaVuSerif-Bold" && f.GetProperty("Md5").GetString() == DocumentEvents.SerifBoldMd5);
        Assert.Equal(["DejaVuSerif-Bold", "Inter-Regular"], DocumentEvents.Names(fontData.GetProperty("AutoActivated")));
        Assert.Equal([DocumentEvents.Unknown], DocumentEvents.Names(fontData.GetProperty("UnAvailable")));
        // The expired font is not activated but listed under DeRelease.
        Assert.Equal([DocumentEvents.Expired], DocumentEvents.Names(fontData.GetProperty("DeRelease")));
        // The project's font list (GetFontProjectAllStyles) is read: the library font that is not in the project
        // is counted, the project's own font not.
        var incorrect = fontData.GetProperty("IncorrectProjectFonts");
        Assert.Equal(("Completed", 1), (incorrect.GetProperty("Status").GetString(), incorrect.GetProperty("Count").GetInt32()));
        Assert.Equal(["DejaVuSerif-Bold"], DocumentEvents.Names(incorrect));
        Assert.True(SyncChecks.Registered(service, DocumentEvents.InterMd5) && SyncChecks.Registered(service, DocumentEvents.SerifBoldMd5));

        pages.Send("DOCUMENT_CLOSE", new { documentFileName = path, documentName = "Brochure.pages", host = "Pages", senderId = "PAGES" });
        SyncChecks.WaitUntil(() => !SyncChecks.Registered(service, DocumentEvents.InterMd5) && !SyncChecks.Registered(service, DocumentEvents.SerifBoldMd5),
            "the document's temporary fonts deactivated after DOCUMENT_CLOSE");
    }

    [Fact]
    public void IWork_document_with_a_comma_in_its_name_stays_open_for_the_monitor_behind_the_front_document()
    {
        // Pages (focused through the notification helper stand-in, its plug-in flag set) lists its documents
        // through osascript (OSASCRIPT_STANDIN_APPS): "Brochure, final.pages", then Cover.pages in front of it.
        string apps = service.Environment["OSASCRIPT_STANDIN_APPS"] = Path.Combine(service.Root, "apps.json");
        void PagesDocuments(params JsonNode[] paths) =>
            File.WriteAllText(apps, new JsonObject { ["com.apple.iWork.Pages"] = new JsonObject { ["documents"] = new JsonArray(paths) } }.ToJsonString());
        DocumentEvents.WithoutSystemFonts(service);
        using var tray = service.Connect("MT_TRAY_PLUGIN");
        using var panel = service.Connect("PANEL_ELECT_SBWIND");
        Assert.True(AuthFixture.SignIn(tray).Json.GetProperty("Success").GetBoolean());
        tray.Request("SET_NEXTGEN_PREFERENCE", new { Key = "iWorkPluginInstalled_pages", Value = "true" });
        string cover = Path.Combine(service.Home, "Documents", "Cover.pages"), path = Path.Combine(service.Home, "Documents", "Brochure, final.pages");
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(cover, "");
        File.WriteAllText(path, "");
        File.WriteAllText(service.Environment["SPOTLIGHT_STANDIN_INDEX"]!, new JsonObject { [path] = new JsonObject { ["kMDItemFonts"] = new JsonArray("Inter-Regular") } }.ToJsonString());
        DocumentEvents.Open(panel, new { host = "PAGES", path });
        Assert.True(SyncChecks.Registered(service, DocumentEvents.InterMd5));

        PagesDocuments(path);
        File.WriteAllText(Path.Combine(service.Home, ".notification-helper-foreground"), "com.apple.iWork.Pages");
        // Polling starts 6 s after the focus (the companion app is not running here).
        panel.WaitFor(r => r.EventType == "DOCUMENT_SWITCHED" && r.Data.Contains("final.pages"), TimeSpan.FromSeconds(30));
        PagesDocuments(cover, path);
        panel.WaitFor(r => r.EventType == "DOCUMENT_SWITCHED" && r.Data.Contains("Cover.pages"), TimeSpan.FromSeconds(10));

        // Two polls (3 s apart) without the document in Pages' list would close it and deactivate its fonts.
        Thread.Sleep(10000);
        Assert.True(SyncChecks.Registered(service, DocumentEvents.InterMd5), "the fonts of \"Brochure, final.pages\" deactivated while it is open in Pages");
    }
}
