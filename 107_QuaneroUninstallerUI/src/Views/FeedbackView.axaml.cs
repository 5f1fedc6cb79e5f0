using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Quanero.UninstallerUI.Utilities;
using Quanero.UninstallerUI.ViewModels;
using Serilog;

namespace Quanero.UninstallerUI.Views;

/// <summary>
/// Asks for the reasons to uninstall, reports them, then starts the uninstall in the same panel.
/// </summary>
public partial class FeedbackView : UserControl
{
    private readonly FeedbackViewModel _feedbackViewModel = new FeedbackViewModel();

    public FeedbackView()
    {
        DataContext = _feedbackViewModel;
        InitializeComponent();
    }

    private void OnCancelClicked(object? sender, RoutedEventArgs e)
    {
        Log.Information("Uninstallation cancelled by user on feedback screen");
        if (AppLauncher.LaunchedFromDesktop)
        {
            AppLauncher.LaunchMainApp();
        }
        (TopLevel.GetTopLevel(this) as Window)?.Close();
    }

    private async void OnContinueClicked(object? sender, RoutedEventArgs e)
    {
        // Disabled while the reasons are sent, so a second click does not start a second uninstall.
        _feedbackViewModel.IsButtonEnabled = false;
        await _feedbackViewModel.SendAnalytics();

        if (Parent is Panel currentPanel)
        {
            currentPanel.Children.Clear();
            currentPanel.Children.Add(new UninstallConfirmationView(startUninstallation: true));
        }
    }
}
