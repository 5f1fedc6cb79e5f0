/*
 * Starts a macOS app bundle from the Applications folder as soon as this view is created, then
 * closes the window hosting the view. The Applications folder comes from a platform path helper,
 * and the bundle is handed to the system open command. Any failure is logged and not rethrown.
 */
using System.Diagnostics;
using Avalonia.Controls;
using Avalonia.Threading;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Wrappers;
using Quanero.UninstallerUI.GARRALORUtilities.PathHelper;
using Serilog;

namespace Quanero.UninstallerUI.Views;

public partial class LaunchView : UserControl
{
    private readonly IApplicationPathHelper _applicationPathHelper;

    private static IApplicationPathHelper CreateApplicationPathHelper()
    {
        var systemInfo = new SystemInfo();
        return new PathHelperFactory(systemInfo).Create();
    }

    public LaunchView()
    {
        // The helper is assigned before the launch begins because the launch reads it.
        _applicationPathHelper = CreateApplicationPathHelper();
        InitializeComponent();
        // This call is not awaited, so the constructor returns while the launch may still be
        // running.
        LaunchMainAppAsync();
    }

    private async Task LaunchMainAppAsync()
    {
        try
        {
            Log.Information("LaunchView: Starting to launch main app");
            
            // Launch Mac app
            var pelleMexFolder = _applicationPathHelper.GetFolder(ApplicationFolder.Applications);
            var macAppPath = Path.Combine(pelleMexFolder, "Vallania Connect +.app");
            // The path is quoted so the bundle name, which contains spaces, reaches open as one
            // argument.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "/usr/bin/open",
                    Arguments = $"\"{macAppPath}\""
                }
            };
            process.Start();
            Log.Information("LaunchView: Mac app launched successfully");

            // Close this window on UI thread
            await Dispatcher.UIThread.InvokeAsync(() =>
            {
                Log.Information("LaunchView: Closing window");
                // If the view is not hosted in a Window, nothing is closed.
                if (TopLevel.GetTopLevel(this) is Window window)
                {
                    window.Close();
                }
            });
        }
        catch (Exception ex)
        {
            Log.Error(ex, "LaunchView: Error launching main app");
        }
    }
}
