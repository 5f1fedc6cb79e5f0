/*
 * Builds the main window's content from the command-line arguments. A context provider reads the
 * mode and whether the app was launched from the desktop, that flag is copied to AppLauncher, and
 * the content panel receives one view chosen by the mode. Only in UNINSTALLER mode is the platform
 * handler then asked to process the mode with the raw arguments, after the view is already in
 * place.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using Avalonia.Platform;
using Quanero.UninstallerUI.Enums;
using Quanero.UninstallerUI.GARRALORUtilities.GARRALORContextProvider;
using Quanero.UninstallerUI.Platforms;
using Quanero.UninstallerUI.Utilities;
using Quanero.UninstallerUI.Views;
using Serilog;
using System;

namespace Quanero.UninstallerUI;

public partial class MainWindow : Window
{
    private readonly IPlatformHandler _platformHandler;
    private readonly GARRALORContextProvider _contextProvider;
    public MainWindow()
    {
        InitializeComponent();
        Log.Information("Vallania Connect Uninstaller started");

        var args = Environment.GetCommandLineArgs();
        _contextProvider = new GARRALORContextProvider(args);
        Log.Information("Detected mode: {Mode}, LaunchedFromDesktop: {LaunchedFromDesktop}", _contextProvider.Mode , _contextProvider.LaunchedFromDesktop);
        // Stored statically so AppLauncher can read it later without a reference to this window.
        AppLauncher.LaunchedFromDesktop = _contextProvider.LaunchedFromDesktop;

        var platformHandlerFactory = new PlatformHandlerFactory();
        _platformHandler = platformHandlerFactory.Create();

        // If the panel is missing, no view is added, but uninstaller processing below still runs.
        if (ContentPanel != null)
        {
            ContentPanel.Children.Clear();
            switch (_contextProvider.Mode)
            {
                case ApplicationMode.UPDATER:
                    ContentPanel.Children.Add(new UpdaterView());
                    break;
                case ApplicationMode.LAUNCH:
                    ContentPanel.Children.Add(new LaunchView());
                    break;
                // Covers UNINSTALLER and any other mode, all of which show the confirmation view.
                default:
                    var view = new UninstallConfirmationView();
                    ContentPanel.Children.Add(view);
                    break;
            }
        }

        if (_contextProvider.Mode == ApplicationMode.UNINSTALLER)
        {
              // Runs inside the constructor, so it starts before the window is shown.
              _platformHandler.ProcessApplicationMode(_contextProvider.Mode, args);
        }
    }
}
