using System.Diagnostics;
using Service.Tests.Support;

namespace Service.Tests.Notifications;

/// <summary>The service with the installed-fonts refresh debounce shortened to 1 s.</summary>
public sealed class NotificationsFixture() : ServiceFixture("""{ "InstalledFonts": { "RefreshDebouncePeriodInSeconds": 1 } }""");

/// <summary>
/// Notifications through the running service: the service runs the notification helper
/// stand-in (NotificationService:NotificationServicePath, beside the service), which reports
/// processes starting and ending as ForegroundApplicationLaunch / ApplicationTerminate lines; 087
/// turns them into AppLaunched / AppTerminated and 056's CreativeAppMonitorActor sends
/// CREATIVE_APP_STATE_CHANGED to ALL for a creative app (any name containing "photoshop"); font
/// folder changes refresh the installed fonts.
/// </summary>
public sealed class NotificationHelperTests(NotificationsFixture service) : IClassFixture<NotificationsFixture>
{
    [Fact]
    public void A_creative_app_launch_and_termination_from_the_helper_become_the_broadcast_app_state()
    {
        using var panel = service.Connect("MT_PANEL_CLIENT");
        // A process named Photoshop: a copy of sleep under that name (/proc/PID/comm).
        var app = Path.Combine(service.Root, "Photoshop");
        File.Copy("/bin/sleep", app, overwrite: true);
        File.SetUnixFileMode(app, UnixFileMode.UserRead | UnixFileMode.UserExecute);
        // Past the helper's first look at /proc, so the process counts as new.
        Thread.Sleep(1500);

        using (var process = Process.Start(app, "60"))
        {
            // Launches wait up to 6 s for the companion app (not running here) before the broadcast.
            var launched = panel.WaitFor(r => r.EventType == "CREATIVE_APP_STATE_CHANGED" && r.Data.Contains("APP_LAUNCHED"), TimeSpan.FromSeconds(20));
            Assert.Equal("Photoshop", launched.Json.GetProperty("bundleId").GetString());
            Assert.Equal("Photoshop", launched.Json.GetProperty("appName").GetString());

            process.Kill();
            process.WaitForExit();
        }

        var terminated = panel.WaitFor(r => r.EventType == "CREATIVE_APP_STATE_CHANGED" && r.Data.Contains("APP_TERMINATED"), TimeSpan.FromSeconds(10));
        Assert.Equal("Photoshop", terminated.Json.GetProperty("bundleId").GetString());
        Assert.Equal(ServiceFixture.ServiceId, terminated.Sender);
    }

    [Fact]
    public void A_font_added_to_the_fonts_folder_appears_in_the_installed_fonts_list_without_a_refresh_request()
    {
        // The helper watches ~/Library/Fonts; 087 turns its line into FontChangeNotification, which
        // 045's MacInstalledFontsChangeTrackerActor turns into a refresh after the debounce (1 s here).
        using var dealer = service.Connect();
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!dealer.Request("GET_LOCAL_FONTS_SCAN_STATUS").Data.Contains("Completed") && DateTime.UtcNow < deadline)
        {
            Thread.Sleep(200);
        }

        Thread.Sleep(1500);
        string font = Path.Combine(service.Home, "Library", "Fonts", "NotifiedFont.ttf");
        string source = Directory.EnumerateFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories).First();
        Directory.CreateDirectory(Path.GetDirectoryName(font)!);
        File.WriteAllBytes(font, [.. File.ReadAllBytes(source), 0]);

        deadline = DateTime.UtcNow.AddSeconds(30);
        while (!InstalledFontPaths(dealer).Contains(font) && DateTime.UtcNow < deadline)
        {
            Thread.Sleep(500);
        }

        Assert.Contains(font, InstalledFontPaths(dealer));
    }

    private static List<string> InstalledFontPaths(Dealer dealer) =>
        dealer.Request("GET_INSTALLED_FONTS_METADATA").Json.GetProperty("Data").EnumerateArray()
            .Select(f => f.GetProperty("FontPath").GetString()!).ToList();
}
