using System.Text.Json;
using Service.Tests.Auth;
using Service.Tests.Support;

namespace Service.Tests.Plugins;

/// <summary>
/// A document opened in InDesign: the event names the document only; 056 has the helper read the
/// document's font data (FontExtractor_FetchSlugData, then the fonts of its XMP packet through
/// FontExtractor_ReadAdobeData). The document here holds an XMP packet listing DejaVu Serif (in the
/// seed user's library) and a font nobody knows, and no slug yet.
/// </summary>
public sealed class InDesignDocumentTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    private static string Font(string psName, string family, string face) =>
        $"<rdf:li rdf:parseType=\"Resource\"><stFnt:fontName>{psName}</stFnt:fontName><stFnt:fontFamily>{family}</stFnt:fontFamily>"
        + $"<stFnt:fontFace>{face}</stFnt:fontFace><stFnt:fontType>TrueType</stFnt:fontType><stFnt:composite>False</stFnt:composite></rdf:li>";

    [Fact]
    public void Document_opened_from_InDesign_reads_the_documents_fonts_through_the_helper()
    {
        string path = Path.Combine(service.Home, "Documents", "Brochure.indd");
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, "\u0006\u0006\u00ed\u00f5 document body <?xpacket begin=\"\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>"
            + "<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">"
            + "<rdf:Description rdf:about=\"\" xmlns:xmpTPg=\"http://ns.adobe.com/xap/1.0/t/pg/\" xmlns:stFnt=\"http://ns.adobe.com/xap/1.0/sType/Font#\">"
            + "<xmpTPg:Fonts><rdf:Bag>" + Font("DejaVuSerif", "DejaVu Serif", "Book") + Font(DocumentEvents.Unknown, "Unknown", "Regular")
            + "</rdf:Bag></xmpTPg:Fonts></rdf:Description></rdf:RDF></x:xmpmeta><?xpacket end=\"w\"?> more body");
        var fonts = new[] { "DejaVuSerif", DocumentEvents.Unknown };
        var document = new Dictionary<string, object>
        {
            ["appId"] = "indesign", ["appName"] = "InDesign", ["appVersion"] = "20.0", ["pluginVersion"] = "1.0.0",
            ["filePath"] = path, ["documentName"] = "Brochure.indd", ["locations"] = new { missing = fonts, total = fonts },
        };
        using var tray = service.Connect("MT_TRAY_PLUGIN");
        using var plugin = service.Connect("InDesign-Plugin-ID2025");

        var fontData = DocumentEvents.Open(service, tray, plugin, document);

        var serif = fontData.GetProperty("DocumentsFonts").GetProperty("Data").EnumerateArray().Single(f => f.GetProperty("PostScriptName").GetString() == "DejaVuSerif");
        Assert.Equal(DocumentEvents.SerifMd5, serif.GetProperty("Md5").GetString());
        Assert.Equal([DocumentEvents.Unknown], fontData.GetProperty("UnAvailable").GetProperty("Data").EnumerateArray().Select(f => f.GetProperty("PostScriptName").GetString()));
    }
}
