using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Quanero.UninstallerUI.ViewModels;
using Quanero.UninstallerUI.Views;

namespace UninstallerUI.Tests;

/// <summary>
/// The uninstall job: confirm, give feedback, then the service runs with --uninstaller through the
/// admin prompt (068's MacExecutor and its applet), and its exit code picks the success or failure screen.
/// </summary>
public class UninstallTests
{
    private static readonly string ServicePath = Path.Combine(Machine.Bundle,
        "Contents", "Components", "Services", "connect-service", "PelleMexService");

    private static Machine Prepare(int serviceExitCode)
    {
        var machine = new Machine();
        machine.LinkTool("/usr/libexec/PlistBuddy", "stubs/PlistBuddy/PlistBuddy");
        machine.WriteFile(Path.Combine(Machine.Bundle, "Contents", "Resources", "electron.icns"), "");
        // The stand-in service notes the arguments it was started with, then exits with the given code.
        machine.WriteFile(ServicePath, $"#!/bin/bash\necho \"$@\" >> \"{machine.Temp}/service-args\"\nexit {serviceExitCode}\n", executable: true);
        return machine;
    }

    private static void Click(Control parent, string buttonName) =>
        parent.FindControl<Button>(buttonName)!.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

    private static bool ShowsText(Control view, string text) =>
        view.GetLogicalDescendants().OfType<TextBlock>().Any(t => t.Text == text && t.IsEffectivelyVisible);

    private static (Window, Panel, UninstallConfirmationView) Open()
    {
        var view = new UninstallConfirmationView();
        var panel = new Panel();
        panel.Children.Add(view);
        var window = new Window { Content = panel };
        window.Show();
        return (window, panel, view);
    }

    /// <summary>Confirm, then continue on the feedback screen: the uninstall starts.</summary>
    private static async Task<UninstallConfirmationView> ConfirmAndContinue(Panel panel, Control confirmation)
    {
        Click(confirmation, "UninstallBtn");
        Assert.True(await Machine.WaitUntil(() => panel.Children.SingleOrDefault() is FeedbackView, TimeSpan.FromSeconds(5)),
            "the feedback screen did not follow the confirmation");
        var feedback = (FeedbackView)panel.Children.Single();
        Assert.True(ShowsText(feedback, "Why are you uninstalling Vallania Connect +?"));
        Click(feedback, "ContinueBtn");
        Assert.True(await Machine.WaitUntil(() => panel.Children.SingleOrDefault() is UninstallConfirmationView, TimeSpan.FromSeconds(5)),
            "continuing did not start the uninstall");
        return (UninstallConfirmationView)panel.Children.Single();
    }

    [AvaloniaFact]
    public async Task Confirming_runs_the_service_uninstaller_and_shows_success()
    {
        using var machine = Prepare(serviceExitCode: 0);
        var (window, panel, confirmation) = Open();

        Assert.True(ShowsText(confirmation, "Are you sure you want to uninstall Vallania Connect +?"));
        await ConfirmAndContinue(panel, confirmation);

        Assert.True(await Machine.WaitUntil(() => panel.Children.SingleOrDefault() is UninstallSuccessView, TimeSpan.FromSeconds(30)),
            "the success screen did not appear");
        Assert.True(ShowsText((Control)panel.Children.Single(), "Vallania Connect + was uninstalled successfully."));
        Assert.Equal("--uninstaller", File.ReadAllText(Path.Combine(machine.Temp, "service-args")).Trim());
        window.Close();
    }

    [AvaloniaFact]
    public async Task A_failing_service_run_shows_the_failure_screen_with_retry()
    {
        using var machine = Prepare(serviceExitCode: 3);
        var (window, panel, confirmation) = Open();

        var running = await ConfirmAndContinue(panel, confirmation);
        var state = (UninstallerViewModal)running.DataContext!;
        Assert.True(await Machine.WaitUntil(() => state.IsUninstallFailed, TimeSpan.FromSeconds(30)),
            "the failed run was not reported");

        Assert.Same(running, panel.Children.Single());
        Assert.False(state.IsUninstalling);
        Assert.True(ShowsText(running, "Oops! We couldn't uninstall Vallania Connect +."));
        var retry = running.FindControl<Button>("UninstallBtn")!;
        Assert.Equal("Retry", retry.Content);
        Assert.True(retry.IsEffectivelyVisible);
        Assert.Equal("--uninstaller", File.ReadAllText(Path.Combine(machine.Temp, "service-args")).Trim());

        // Retry goes round again: feedback, then a second run of the service.
        await ConfirmAndContinue(panel, running);
        Assert.True(await Machine.WaitUntil(() => File.ReadAllLines(Path.Combine(machine.Temp, "service-args")).Length == 2, TimeSpan.FromSeconds(30)),
            "retry did not run the service again");
        window.Close();
    }
}
