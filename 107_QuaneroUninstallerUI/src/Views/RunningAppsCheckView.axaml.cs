using System;
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using Quanero.UninstallerUI.Model;
using Quanero.UninstallerUI.Utilities;
using Quanero.UninstallerUI.ViewModels;
using Serilog;

namespace Quanero.UninstallerUI.Views;

/// <summary>
/// Embedded running apps check screen that replaces content within the parent panel.
/// Shows a spinning circle while loading, then shows the list of running apps.
/// </summary>
public partial class RunningAppsCheckView : UserControl, IDisposable
{
    private readonly Panel _parentPanel;
    private readonly RunningAppsViewModel _viewModel;
    private readonly RotateTransform _spinnerTransform = new RotateTransform();
    private readonly Avalonia.Threading.DispatcherTimer _spinnerTimer;
    private readonly PropertyChangedEventHandler _propertyChangedHandler;
    private double _spinnerAngle = 0;
    private bool _disposed;

    /// <summary>
    /// Creates the view with its own view model (default dependencies) and a panel of its own, as the other views
    /// are created without arguments.
    /// </summary>
    public RunningAppsCheckView()
        : this(new Panel(), RunningAppsViewModel.Create())
    {
    }

    /// <summary>
    /// Creates a new instance of RunningAppsCheckView.
    /// </summary>
    /// <param name="parentPanel">The panel whose content is replaced when navigating on.</param>
    /// <param name="viewModel">The RunningAppsViewModel to use. Must be injected from DI container.</param>
    public RunningAppsCheckView(
        Panel parentPanel,
        RunningAppsViewModel viewModel)
    {
        InitializeComponent();
        _parentPanel = parentPanel;
        _viewModel = viewModel;
        DataContext = _viewModel;

        // Apply the rotation transform to spinner border
        SpinnerBorder.RenderTransform = _spinnerTransform;

        // Setup spinner animation timer
        _spinnerTimer = new Avalonia.Threading.DispatcherTimer
        {
            Interval = TimeSpan.FromMilliseconds(16) // ~60fps
        };
        _spinnerTimer.Tick += OnSpinnerTick;

        // Start spinner animation when checking
        _propertyChangedHandler = (_, e) =>
        {
            // The timer follows IsChecking, so the spinner runs only while a check is in progress.
            if (e.PropertyName == nameof(RunningAppsViewModel.IsChecking))
            {
                if (_viewModel.IsChecking)
                {
                    _spinnerTimer.Start();
                }
                else
                {
                    _spinnerTimer.Stop();
                }
            }
        };
        // The handler is kept in a field so Dispose can remove this same delegate instance.
        _viewModel.PropertyChanged += _propertyChangedHandler;

        // Log when constructed
        Log.Information("RunningAppsCheckView: Showing {Count} running apps", _viewModel.RunningApps.Count);
    }

    /// <summary>
    /// Animates the spinner by incrementing the rotation angle.
    /// </summary>
    private void OnSpinnerTick(object? sender, EventArgs e)
    {
        // Each 16 ms tick turns the spinner 6 degrees, so a full turn takes 60 ticks, about one
        // second. The modulo keeps the angle within 0 to 359.
        _spinnerAngle = (_spinnerAngle + 6) % 360;
        _spinnerTransform.Angle = _spinnerAngle;
    }

    /// <summary>
    /// Handles the "Cancel" button click - closes the app.
    /// If uninstaller was launched from desktop, relaunches the main app first.
    /// </summary>
    private void OnCancelClicked(object? sender, RoutedEventArgs e)
    {
        Log.Information("RunningAppsCheckView: User clicked Cancel");
        _spinnerTimer.Stop();

        // If uninstaller was launched from desktop, relaunch the main app
        if (AppLauncher.LaunchedFromDesktop)
        {
            Log.Information("Relaunching main app (uninstaller was launched from desktop)");
            // The main app is launched before the window closes.
            AppLauncher.LaunchMainApp();
        }

        // Nothing closes unless this view is hosted in a Window.
        if (TopLevel.GetTopLevel(this) is Window mainWindow)
        {
            mainWindow.Close();
        }
    }

    /// <summary>
    /// Handles the "Continue" button click - proceeds with uninstall.
    /// </summary>
    private async void OnContinueClicked(object? sender, RoutedEventArgs e)
    {
        Log.Information("RunningAppsCheckView: User clicked Continue, re-checking");

        // The list is checked again before leaving the screen. Both buttons are bound to
        // IsNotChecking, so neither can be clicked while this check runs.
        await _viewModel.CheckForRunningAppsAsync();

        if (!_viewModel.HasRunningApps)
        {
            Log.Information("RunningAppsCheckView: All apps closed, proceeding to uninstall");
            NavigateToUninstallConfirmation();
        }
        else
        {
            Log.Information("RunningAppsCheckView: Apps still running, staying on screen");
        }
    }

    /// <summary>
    /// Navigates to UninstallConfirmationView, replacing this view.
    /// Skips the running apps dialog since apps have been closed.
    /// </summary>
    private void NavigateToUninstallConfirmation()
    {
        Log.Information("RunningAppsCheckView: All apps closed, navigating to UninstallConfirmationView");
        // The timer is stopped before the panel is cleared, so it does not keep rotating a spinner
        // that is no longer shown.
        _spinnerTimer.Stop();

        // Clear parent panel and add UninstallConfirmationView directly
        _parentPanel.Children.Clear();
        // The check just found nothing running, so the confirmation view is shown directly.
        _parentPanel.Children.Add(new UninstallConfirmationView());
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases resources and unsubscribes from events.
    /// </summary>
    /// <param name="disposing">True if disposing managed resources.</param>
    protected virtual void Dispose(bool disposing)
    {
        // Calling Dispose again does nothing, so repeat calls are harmless.
        if (_disposed)
            return;

        if (disposing)
        {
            _spinnerTimer.Tick -= OnSpinnerTick;
            _spinnerTimer.Stop();
            _viewModel.PropertyChanged -= _propertyChangedHandler;
            Log.Debug("RunningAppsCheckView: Cleaned up event subscriptions and timer");
        }

        _disposed = true;
    }
}
