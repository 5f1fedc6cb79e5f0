using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Quanero.UninstallerUI.Views;

namespace UninstallerUI.Tests;

/// <summary>
/// The updater job: the screen polls CFBundleShortVersionString of the installed app every 5 s and
/// closes its window once the version has risen above the one it started with.
/// </summary>
public class UpdaterTests
{
    [AvaloniaFact]
    public async Task The_updater_screen_closes_when_the_installed_version_rises()
    {
        using var machine = new Machine();
        machine.WriteInfoPlist("1.4.0");
        var view = new UpdaterView();
        var window = new Window { Content = view };
        var closed = false;
        window.Closed += (_, _) => closed = true;
        window.Show();

        try
        {
            Assert.Contains(view.GetLogicalDescendants().OfType<TextBlock>(), t => t.Text == "We are updating the app for you.");

            // The first poll (after 5 s) sees the same version: the window stays open.
            Assert.False(await Machine.WaitUntil(() => closed, TimeSpan.FromSeconds(6)), "closed before the version rose");

            machine.WriteInfoPlist("1.5.0");
            Assert.True(await Machine.WaitUntil(() => closed, TimeSpan.FromSeconds(8)), "did not close after the version rose");
        }
        finally
        {
            view.Dispose();
        }
    }
}
