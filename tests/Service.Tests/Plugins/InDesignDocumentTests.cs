using System.Diagnostics;
using Service.Tests.Auth;
using Service.Tests.Sync;

namespace Service.Tests.Plugins;

/// <summary>
/// The InDesign path: the event names the document only; 056 has the helper read the document's
/// font data (FontExtractor_FetchSlugData, then the fonts of its XMP packet through
/// FontExtractor_ReadAdobeData) and its id (FontExtractor_FetchDocumentId, the packet's
/// xmpMM:DocumentID). The document holds an XMP packet listing DejaVu Serif (in the seed user's
/// library) and a font nobody knows, and no slug yet. On DOCUMENT_CLOSED the service has the helper
/// write the activated fonts' data back into the document (FontExtractor_WriteSlugData; the helper
/// stand-in keeps it between %%FontSlugBegin and %%FontSlugEnd).
/// </summary>
public sealed class InDesignDocumentTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    private const string DocumentId = "xmp.did:5f0c2a7e-8d41-4b6a-9e13-2c7d4f8a1b90";

    private static string Font(string psName, string family, string face) =>
        $"<rdf:li rdf:parseType=\"Resource\"><stFnt:fontName>{psName}</stFnt:fontName><stFnt:fontFamily>{family}</stFnt:fontFamily>"
        + $"<stFnt:fontFace>{face}</stFnt:fontFace><stFnt:fontType>TrueType</stFnt:fontType><stFnt:composite>False</stFnt:composite></rdf:li>";

    [Fact]
    public void Document_opened_from_InDesign_reads_fonts_and_id_through_the_helper_and_document_closed_writes_the_fonts_back()
    {
        DocumentEvents.WithoutSystemFonts(service);
        string path = Path.Combine(service.Home, "Documents", "Brochure.indd");
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, "\u0006\u0006\u00ed\u00f5 document body <?xpacket begin=\"\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>"
            + "<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">"
            + "<rdf:Description rdf:about=\"\" xmlns:xmpMM=\"http://ns.adobe.com/xap/1.0/mm/\"><xmpMM:DocumentID>" + DocumentId + "</xmpMM:DocumentID></rdf:Description>"
            + "<rdf:Description rdf:about=\"\" xmlns:xmpTPg=\"http://ns.adobe.com/xap/1.0/t/pg/\" xmlns:stFnt=\"http://ns.adobe.com/xap/1.0/sType/Font#\">"
            + "<xmpTPg:Fonts><rdf:Bag>" + Font("DejaVuSerif", "DejaVu Serif", "Book") + Font(DocumentEvents.Unknown, "Unknown", "Regular")
            + "</rdf:Bag></xmpTPg:Fonts></rdf:Description></rdf:RDF></x:xmpmeta><?xpacket end=\"w\"?> more body");
        var fonts = new[] { "DejaVuSerif", DocumentEvents.Unknown };
        var document = new Dictionary<string, object>
        {
            ["appId"] = "indesign", ["appName"] = "InDesign", ["appVersion"] = "20.0", ["pluginVersion"] = "1.0.0",
            ["filePath"] = path, ["documentName"] = "Brochure.indd", ["locations"] = new { macOS = fonts, noFontLocation = fonts },
        };
        using var tray = service.Connect("MT_TRAY_PLUGIN");
        using var plugin = service.Connect("InDesign-Plugin-ID2025");
        Assert.True(AuthFixture.SignIn(tray).Json.GetProperty("Success").GetBoolean());

        // The helper answers the document id at once, so the open does not wait out 056's 10 s limit on it.
        var watch = Stopwatch.StartNew();
        var data = DocumentEvents.Open(plugin, document);
        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), $"the open took {watch.Elapsed}");

        Assert.Equal(DocumentId, data.GetProperty("DocumentId").GetString());
        var fontData = data.GetProperty("FontData");
        var serif = fontData.GetProperty("DocumentsFonts").GetProperty("Data").EnumerateArray().Single(f => f.GetProperty("PostScriptName").GetString() == "DejaVuSerif");
        Assert.Equal(DocumentEvents.SerifMd5, serif.GetProperty("Md5").GetString());
        Assert.Equal(["DejaVuSerif"], DocumentEvents.Names(fontData.GetProperty("AutoActivated")));
        Assert.Equal([DocumentEvents.Unknown], DocumentEvents.Names(fontData.GetProperty("UnAvailable")));

        plugin.Send("DOCUMENT_CLOSED", document);
        SyncChecks.WaitUntil(() => File.ReadAllText(path).Split("%%FontSlugBegin") is [_, var slug] && slug.Contains(DocumentEvents.SerifMd5),
            "the activated font's data written back into the document after DOCUMENT_CLOSED");
    }
}
