/*
 * Shows a progress view while an update runs and closes its window once a newer app version is
 * detected or an hour has passed. The constructor picks the Windows or Mac path helper, gets a
 * version helper from the factory, and records the starting version. It then starts a stopwatch
 * and two 5-second timers. One timer polls the installed version and the other advances the
 * progress bar. Both timers fire off the UI thread, so every control or view-model change is
 * posted to Dispatcher.UIThread. Closing and Dispose stop and dispose both timers.
 */
using Avalonia.Controls;
using Avalonia.Threading;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Wrappers;
using Quanero.Shareable.Core;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.UninstallerUI.GARRALORUtilities.VersionHelper;
using Serilog;
using System;
using System.Diagnostics;
using Timer = System.Timers.Timer;
using Quanero.UninstallerUI.GARRALORUtilities;
using LocalizationHelper = Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using Quanero.UninstallerUI.ViewModels;

namespace Quanero.UninstallerUI.Views;

public partial class UpdaterView : UserControl, IDisposable
{
    /// <summary>
    /// Upper limit in minutes, checked against the stopwatch on each poll.
    /// </summary>
    private const double UpdateWaitTimeInMin = 60;
    private readonly Stopwatch _updateStopwatch = new Stopwatch();
    private readonly UpdateViewModel _updateViewModel = new UpdateViewModel();
    private readonly IVersionHelper _versionHelper;

    /// <summary>
    /// Version read at construction; each poll compares against it.
    /// </summary>
    private readonly string _appVersion;
    private Timer _checkUpdateTimer;
    private Timer _progressBarTimer;
    private readonly SystemInfo _systemInfo;
    private readonly IApplicationPathHelper _applicationPathHelper;
    private bool _disposed;


    public UpdaterView()
    {
        _systemInfo = new SystemInfo();
        IPathHelper pathHelper = new PathHelper(new EnvironmentWrapper());
        IBuildInfo buildInfo = new BuildInfo();
        _applicationPathHelper = _systemInfo.Platform != Platform.MacPlatform
            ? new ApplicationPathHelperWin(pathHelper, buildInfo)
            : new ApplicationPathHelperMac(pathHelper, buildInfo);
        _versionHelper = new Factory(_systemInfo, _applicationPathHelper).Create();
        _appVersion = _versionHelper.GetCurrentAppVersion();
        _updateStopwatch.Start();
        DataContext = _updateViewModel;
        Log.Information("CurrentAppVersion: {AppVersion}", _appVersion);
        // The timers start only after InitializeComponent, so the first tick finds
        // updaterProgressBar ready.
        InitializeComponent();
        StartCheckUpdateCompleteTimer();
    }

    private void CheckUpdateComplete(object sender, System.Timers.ElapsedEventArgs e)
    {
        // After 60 minutes the view shows a wait-or-exit message and closes without checking the
        // version again.
        if (_updateStopwatch.Elapsed.TotalMinutes > UpdateWaitTimeInMin)
        {
            Dispatcher.UIThread.Post(() =>
            {
                _updateViewModel.UpdateStatusText = LocalizationHelper.Localization.GetValueByKey("Update Taking Longer Than Expected Please Wait or Exit.");
            });
            StopTimersAndCloseWindow();
            return;
        }

        string appVersion = _versionHelper.GetCurrentAppVersion();
        Log.Information("Checking for Updated AppVersion: {NewVersion}", appVersion);
        // A negative result is taken as the installed version now being newer than the one read at
        // start, which ends the wait.
        if (_versionHelper.CompareAppVersion(_appVersion, appVersion) < 0)
        {
            Log.Information("Updated AppVersion found: {NewVersion}", appVersion);
            //Closing UpdaterUI
            Log.Information("Closing UpdaterUI");
            StopTimersAndCloseWindow();
        }
    }

    private void StartCheckUpdateCompleteTimer()
    {
        _checkUpdateTimer = new Timer();
        // Polls every 5000 ms and repeats until stopped, because AutoReset is true.
        _checkUpdateTimer.Interval = 5000;
        _checkUpdateTimer.Elapsed += CheckUpdateComplete;
        _checkUpdateTimer.AutoReset = true;
        _checkUpdateTimer.Enabled = true;

        _progressBarTimer = new Timer();
        // The bar moves one unit per tick. From 0 it reaches 100 after 100 ticks, about 500
        // seconds, which need not match the real update.
        _progressBarTimer.Interval = 5000;
        _progressBarTimer.Elapsed += IncreaseProgressTo100;
        _progressBarTimer.AutoReset = true;
        _progressBarTimer.Enabled = true;
    }

    private void IncreaseProgressTo100(object sender, System.Timers.ElapsedEventArgs e)
    {
        Dispatcher.UIThread.Post(() =>
        {
            double newProgressBarValue = updaterProgressBar.Value;
            newProgressBarValue++;
            // Caps the bar at 100 and stops its timer. The polling timer keeps running until an
            // update or the time limit closes the window.
            if (newProgressBarValue >= 100)
            {
                newProgressBarValue = 100;
                _progressBarTimer?.Stop();
                _progressBarTimer?.Dispose();
            }

            updaterProgressBar.Value = newProgressBarValue;
        });
    }

    private void StopTimersAndCloseWindow()
    {
        _checkUpdateTimer?.Stop();
        _checkUpdateTimer?.Dispose();

        _progressBarTimer?.Stop();
        _progressBarTimer?.Dispose();

        Dispatcher.UIThread.Post(() =>
        {
            // The window is closed only if this control is hosted in a Window.
            if (TopLevel.GetTopLevel(this) is Window window)
                window.Close();
        });
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Makes repeated Dispose calls do nothing.
        if (_disposed) return;
        if (disposing)
        {
            _checkUpdateTimer?.Stop();
            _checkUpdateTimer?.Dispose();
            _progressBarTimer?.Stop();
            _progressBarTimer?.Dispose();
        }
        _disposed = true;
    }
}
