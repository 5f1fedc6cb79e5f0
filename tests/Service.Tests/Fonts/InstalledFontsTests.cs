using System.Text.Json;
using Service.Tests.Support;

namespace Service.Tests.Fonts;

/// <summary>The service started with one font already in the user's fonts folder (~/Library/Fonts of its HOME).</summary>
public sealed class FontsFixture : ServiceFixture
{
    public FontsFixture() : base(null, start: false)
    {
        UserFontsDir = Path.Combine(Home, "Library", "Fonts");
        FirstFont = CopyFont("DejaVuSans.ttf", "ServiceTestsFirst.ttf");
        Start();
    }

    public string UserFontsDir { get; }
    public string FirstFont { get; }

    /// <summary>Copies a system font into the user's fonts folder with a byte added, so its hash is its own.</summary>
    public string CopyFont(string systemFont, string name)
    {
        // First() throws if the font is not under /usr/share/fonts, so these tests need DejaVu
        // installed.
        string source = Directory.EnumerateFiles("/usr/share/fonts", systemFont, SearchOption.AllDirectories).First();
        string target = Path.Combine(UserFontsDir, name);
        Directory.CreateDirectory(UserFontsDir);
        File.WriteAllBytes(target, [.. File.ReadAllBytes(source), 0]);
        return target;
    }
}

/// <summary>Installed-fonts status and the font budget through the running service.</summary>
public class InstalledFontsTests(FontsFixture service) : IClassFixture<FontsFixture>
{
    private static List<string> FontPaths(Reply reply) =>
        reply.Json.GetProperty("Data").EnumerateArray().Select(f => f.GetProperty("FontPath").GetString()!).ToList();

    private List<string> UserFolderFonts(Dealer dealer)
    {
        var reply = dealer.Request("GET_INSTALLED_FONTS_METADATA");
        Assert.Equal("GET_INSTALLED_FONTS_METADATA_RESPONSE", reply.EventType);
        Assert.True(reply.Json.GetProperty("Success").GetBoolean(), reply.Data);
        // Only fonts in the user's folder are compared, since the list also holds the machine's
        // own fonts.
        return FontPaths(reply).Where(p => p.StartsWith(service.UserFontsDir, StringComparison.Ordinal)).ToList();
    }

    [Fact]
    public void Installed_fonts_status_lists_the_fonts_folder_and_a_font_added_appears_after_a_rescan()
    {
        using var dealer = service.Connect();
        var status = dealer.Request("GET_LOCAL_FONTS_SCAN_STATUS");
        Assert.Equal("GET_LOCAL_FONTS_SCAN_STATUS_RESPONSE", status.EventType);
        Assert.True(status.Json.GetProperty("Success").GetBoolean(), status.Data);
        // The first scan runs after startup: wait for it to list the folder.
        var deadline = DateTime.UtcNow.AddSeconds(30);
        List<string> fonts;
        while ((fonts = UserFolderFonts(dealer)).Count == 0 && DateTime.UtcNow < deadline) Thread.Sleep(500);
        Assert.Equal([service.FirstFont], fonts);

        string added = service.CopyFont("DejaVuSerif.ttf", "ServiceTestsAdded.ttf");
        // REFRESH_INSTALLED_FONTS starts the rescan that should pick up the copied file.
        var refresh = dealer.Request("REFRESH_INSTALLED_FONTS");
        Assert.Equal("REFRESH_INSTALLED_FONTS_RESPONSE", refresh.EventType);
        Assert.True(refresh.Json.GetProperty("Success").GetBoolean(), refresh.Data);

        deadline = DateTime.UtcNow.AddSeconds(30);
        while (!(fonts = UserFolderFonts(dealer)).Contains(added) && DateTime.UtcNow < deadline) Thread.Sleep(500);
        // The comparison ignores order, since the order of the listing is not fixed.
        Assert.Equal(new[] { added, service.FirstFont }.Order(), fonts.Order());
        var font = dealer.Request("GET_INSTALLED_FONTS_METADATA").Json.GetProperty("Data").EnumerateArray()
            .First(f => f.GetProperty("FontPath").GetString() == added);
        // The PsName from the file shows the added font was parsed, not only listed.
        Assert.Equal("DejaVuSerif", font.GetProperty("PsName").GetString());
    }

    [Fact]
    public void Font_cache_cleanup_deletes_the_caches_the_paths_file_names_and_leaves_the_rest()
    {
        // Cache folders named by 095's font-cache-paths.json (macOS user paths under HOME, a system
        // path under /Library/Caches, deleted with elevation) and some that are not.
        string caches = Path.Combine(service.Home, "Library", "Caches");
        // This is remembered so the finally block removes /Library/Caches only if this test
        // created it.
        bool madeSystemCaches = !Directory.Exists("/Library/Caches");
        // Entries that start with / are absolute, and Path.Combine then drops caches, so they land
        // under /Library/Caches itself.
        string[] named = ["com.apple.ATS", "com.apple.FontRegistry", "Adobe/TypeSupport", "/Library/Caches/com.apple.ATS"];
        // The GUID makes the kept system folder unique, so deleting it afterwards removes nothing
        // else.
        string[] kept = ["com.apple.Safari", "Adobe/Other", $"/Library/Caches/keep-{Guid.NewGuid():N}"];
        string CacheFile(string folder) => Path.Combine(caches, folder, "sub", "cache.db");
        foreach (string file in named.Concat(kept).Select(CacheFile))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file)!);
            File.WriteAllText(file, "cache");
        }

        try
        {
            using var dealer = service.Connect();
            var reply = dealer.Request("FONT_CACHE_CLEANUP", new { }, timeout: TimeSpan.FromSeconds(60));

            Assert.Equal("FONT_CACHE_CLEANUP_RESPONSE", reply.EventType);
            Assert.True(reply.Json.GetProperty("Success").GetBoolean(), reply.Data);
            Assert.All(named, folder => Assert.False(Directory.Exists(Path.Combine(caches, folder)), folder));
            // The first font is checked as well, so cleanup must not touch the fonts folder.
            Assert.All(kept.Select(CacheFile).Append(service.FirstFont), file => Assert.True(File.Exists(file), file));
        }
        finally
        {
            // If the test made /Library/Caches, all of it goes; otherwise only the two folders it
            // added there are removed, where they still exist.
            foreach (string folder in madeSystemCaches ? ["/Library/Caches"] : new[] { named[^1], kept[^1] }.Where(Directory.Exists))
            {
                Directory.Delete(folder, recursive: true);
            }
        }
    }

    [Fact]
    public void Budget_request_returns_limits_from_this_machines_cpu_and_ram()
    {
        string memTotalKb = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"))
            .Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
        // MemTotal is in kB, and kB × 1024 / 1024³ gives GiB; for example, 8000000 kB gives 7.63.
        double ramGb = Math.Round(double.Parse(memTotalKb) * 1024 / (1024.0 * 1024 * 1024), 2);
        // The multiplier runs from 0.5 to 1.5: RAM adds up to 0.6 at 32 GB and cores add up to 0.4
        // at 12. For example, 7.63 GB and 4 cores give 0.5 + 0.143 + 0.133 = 0.78.
        double multiplier = Math.Round(0.5 + Math.Min(ramGb / 32, 1) * 0.6 + Math.Min(Environment.ProcessorCount / 12.0, 1) * 0.4, 2);

        using var dealer = service.Connect();
        var reply = dealer.Request("GET_FONT_PERFORMANCE_BUDGET");

        Assert.Equal("GET_FONT_PERFORMANCE_BUDGET_RESPONSE", reply.EventType);
        int count = reply.Json.GetProperty("FontFaceCount").GetInt32();
        var budgets = reply.Json.GetProperty("FontBudgets").EnumerateArray()
            .Select(b => (b.GetProperty("Mode").GetInt32(), b.GetProperty("DynamicHardLimit").GetInt32(), b.GetProperty("RemainingBudget").GetInt32()))
            .ToList();
        // Modes 0 to 2 have base limits of 500, 1000 and 2000. Each scaled limit is truncated, and
        // the remaining budget is the limit minus the faces counted; at 0.78 the limits are 390,
        // 780 and 1560.
        Assert.Equal(new[] { 500, 1000, 2000 }.Select((limit, mode) => (mode, (int)(limit * multiplier), (int)(limit * multiplier) - count)), budgets);
    }
}
