using System.Diagnostics;
using Service.Tests.Support;

namespace Service.Tests.Notifications;

/// <summary>
/// Issue 14 (notifications) through the running service: the service runs the notification helper
/// stand-in (NotificationService:NotificationServicePath, beside the service), which reports
/// processes starting and ending as ForegroundApplicationLaunch / ApplicationTerminate lines; 087
/// turns them into AppLaunched / AppTerminated and 056's CreativeAppMonitorActor sends
/// CREATIVE_APP_STATE_CHANGED to ALL for a creative app (any name containing "photoshop").
/// </summary>
public sealed class NotificationHelperTests(ServiceFixture service) : IClassFixture<ServiceFixture>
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
    public void A_font_folder_change_from_the_helper_reaches_the_installed_fonts_tracker()
    {
        // The helper watches FONTIOCORE_FONTS_DIR (the fixture's FontsDir); 087 turns the line into
        // FontChangeNotification, which 045's MacInstalledFontsChangeTrackerActor logs and turns
        // into a debounced installed-fonts refresh (no ZeroMQ event of its own).
        Thread.Sleep(1500);
        File.WriteAllBytes(Path.Combine(service.FontsDir, $"changed-{Guid.NewGuid():N}.otf"), [0, 1, 0, 0]);

        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (!service.Output.Contains("[NotificationService] Font change received") && DateTime.UtcNow < deadline)
        {
            Thread.Sleep(100);
        }

        Assert.Contains("[NotificationService] Font change received", service.Output);
    }
}
