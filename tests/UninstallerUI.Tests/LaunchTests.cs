using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Quanero.UninstallerUI.Views;

namespace UninstallerUI.Tests;

/// <summary>
/// The launch job (after an update): the screen starts the installed app through /usr/bin/open and
/// closes its window.
/// </summary>
public class LaunchTests
{
    [AvaloniaFact]
    public async Task The_launch_screen_starts_the_installed_app_and_closes()
    {
        using var machine = new Machine();
        machine.LinkTool("/usr/bin/open", "stubs/open/open");
        var launched = Path.Combine(machine.Temp, "launched");
        machine.WriteInfoPlist("1.5.0", executable: "VallaniaConnectTest");
        machine.WriteFile(Path.Combine(Machine.Bundle, "Contents", "MacOS", "VallaniaConnectTest"),
            $"#!/bin/bash\necho started > \"{launched}\"\n", executable: true);

        var window = new Window { Content = new LaunchView() };
        var closed = false;
        window.Closed += (_, _) => closed = true;
        window.Show();

        Assert.True(await Machine.WaitUntil(() => closed, TimeSpan.FromSeconds(5)), "the launch screen did not close");
        Assert.True(await Machine.WaitUntil(() => File.Exists(launched), TimeSpan.FromSeconds(5)), "the app was not started");
    }
}
