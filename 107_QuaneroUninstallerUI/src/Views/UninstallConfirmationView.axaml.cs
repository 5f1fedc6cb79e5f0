/*
 * Shows the uninstall confirmation control and, when asked, runs the uninstall itself. It launches
 * a bundled service executable with the "--uninstaller" argument behind an OS elevation prompt,
 * then acts on the exit code. Exit code 0 animates the view model's ProgressValue up to 1 and
 * swaps this control for a success view in its parent panel. Any other code flags failure and
 * relabels the button with a localized retry text; this includes the -1 returned for a refused
 * prompt, a timeout or another exception. The uninstall button replaces this control with a
 * feedback view, and cancel may relaunch the main app before closing the window.
 */
using Avalonia;
using Avalonia.Automation;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Microsoft.Extensions.Logging.Abstractions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Wrappers;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Quanero.SudoPrompt.Core.Platform;
using Quanero.SudoPrompt.Core.Utilities;
using Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using Quanero.UninstallerUI.GARRALORUtilities.PathHelper;
using Quanero.UninstallerUI.ViewModels;
using Serilog;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Threading.Tasks;

namespace Quanero.UninstallerUI.Views
{
    public partial class UninstallConfirmationView : UserControl
    {
        /// <summary>
        /// Holds the last service result: 0 means success, and -1 is what
        /// ExecuteServiceWithAdminAsync returns when launching throws.
        /// </summary>
        private int _exitcode;
        private readonly Quanero.Shareable.Contracts.Interfaces.IApplicationPathHelper _applicationPathHelper;

        /// <summary>
        /// Builds a path helper from a new system info wrapper; the constructor calls it once,
        /// before anything reads application folders.
        /// </summary>
        private static Quanero.Shareable.Contracts.Interfaces.IApplicationPathHelper CreateApplicationPathHelper()
        {
            var systemInfo = new Quanero.Shareable.Wrappers.SystemInfo();
            var factory = new PathHelperFactory(systemInfo);
            return factory.Create();
        }

        // Event to communicate confirmation result
        public event EventHandler<bool>? ConfirmationCompleted;
        /// <summary>
        /// Shows the view only, without starting any uninstall work.
        /// </summary>
        public UninstallConfirmationView() : this(false)
        {
        }
        private readonly UninstallerViewModal _uninstallerViewModal = new UninstallerViewModal();
        /// <summary>
        /// The path helper and view model are set before InitializeComponent and before the
        /// uninstall starts, because StartUninstallation reads both.
        /// </summary>
        public UninstallConfirmationView(bool startUninstallation)
        {
            _applicationPathHelper = CreateApplicationPathHelper();
            DataContext = _uninstallerViewModal;
            InitializeComponent();

            // Only show and run uninstall if explicitly requested
            // When just showing the dialog for preview, don't do anything
            if (startUninstallation)
            {
                // Both tasks are started without awaiting them, so the constructor returns at
                // once; StartShowingUi moves progress by 0.2 while the service launch proceeds.
                StartShowingUi();
                StartUninstallation();
            }
        }

        private async Task StartUninstallation()
        {
            Log.Information("StartUninstallation started");


            // Puts the view model into the in-progress state and clears any failure left from an
            // earlier attempt.
            _uninstallerViewModal.IsUninstallStarted = false;
            _uninstallerViewModal.IsUninstalling = true;
            _uninstallerViewModal.IsUninstallFailed = false;

            // The service path is built beneath the applications folder returned by the path
            // helper.
            var appData = _applicationPathHelper.GetFolder(ApplicationFolder.Applications);

            // Mac path: /Applications/Vallania Connect +/Vallania Connect +.app/Contents/Components/Services/connect-service/PelleMexService
            var macServicePath = Path.Combine(appData, "Vallania Connect +.app", "Contents", "Components", "Services", "connect-service", "PelleMexService");

            _exitcode = await ExecuteServiceWithAdminAsync(macServicePath);
            Log.Information("Connect service exit code: {ExitCode}", _exitcode);

            // Only an exit code of exactly 0 counts as success; every other value, including -1,
            // takes the failure branch.
            if (_exitcode == 0)
            {
                // An increment of 1 always reaches the cap: for example, 0.2 + 1 = 1.2 is clamped
                // to 1.
                await IncreaseProgress(1);
                Log.Information("Mac uninstallation completed, final ProgressValue: {0}", _uninstallerViewModal.ProgressValue);

                // The success view replaces this control only when the parent is a Panel;
                // otherwise the control stays in place showing full progress.
                if (Parent is Panel currentPanel)
                {
                    currentPanel.Children.Clear();
                    currentPanel.Children.Add(new UninstallSuccessView());
                }
            }
            else
            {
                // Leaves the in-progress state so the button can be used again, with its content
                // and accessible name both set to the retry text.
                _uninstallerViewModal.IsUninstallFailed = true;
                _uninstallerViewModal.IsUninstalling = false;
                var retry = Localization.GetValueByKey("Retry");
                UninstallBtn.Content = retry;
                AutomationProperties.SetName(UninstallBtn, retry);
            }

        }

        private async Task StartShowingUi()
        {
            Log.Information("StartShowingUi started");

            await IncreaseProgress(0.2);
        }

        private void OnCancelClicked(object? sender, RoutedEventArgs e)
        {
            Log.Information("Uninstallation cancelled by user");
            // Relaunch main app if uninstaller was launched from desktop
            if (Quanero.UninstallerUI.Utilities.AppLauncher.LaunchedFromDesktop)
            {
                Log.Information("Relaunching main app (uninstaller was launched from desktop)");
                Quanero.UninstallerUI.Utilities.AppLauncher.LaunchMainApp();
            }
            // Close the uninstaller window
            var window = TopLevel.GetTopLevel(this) as Window;
            window?.Close();
        }

        private async void OnUninstallClicked(object? sender, RoutedEventArgs e)
        {
            Log.Information("User confirmed uninstallation");
            // Focus is cleared from the button only when the button holds it, before the control
            // is removed from the panel.
            if (UninstallBtn is { IsFocused: true })
            {
                TopLevel.GetTopLevel(this)?.FocusManager?.ClearFocus();
            }
            // Show the FeedbackView within the same panel
            if (Parent is Panel currentPanel)
            {
                // Clear current content
                currentPanel.Children.Clear();

                var feedbackView = new FeedbackView();
                currentPanel.Children.Add(feedbackView);
            
                // The short delay lets the new view build its visual tree, so the search below can
                // find its children.
                await Task.Delay(50); // UI settle
                GetFirstFocusableElement(feedbackView)?.Focus();
            }
        }

        /// <summary>
        /// Searches depth-first in visual order. It returns the control itself when that control is
        /// focusable, visible and enabled, and otherwise the first such descendant. A disabled
        /// parent is skipped, but its children are still searched. It returns null for null input
        /// or when nothing matches.
        /// </summary>
        static IInputElement? GetFirstFocusableElement(Control? parent)
        {
            if (parent is null) return null;
            if (parent is { Focusable: true, IsVisible: true, IsEnabled: true }) 
                return parent;

            foreach (Visual child in parent.GetVisualChildren())
            {
                if (child is Control childControl)
                {
                    var match = GetFirstFocusableElement(childControl);
                    if (match != null) return match;
                }
            }

            return null;
        }

        /// <summary>
        /// Executes the Connect service with OS admin elevation prompt.
        /// Windows: UAC prompt via elevation
        /// macOS: Password prompt via elevation helper
        /// </summary>
        private static async Task<int> ExecuteServiceWithAdminAsync(string serviceExePath)
        {
            Log.Information("Launching connect service with admin elevation: {Path}", serviceExePath);

            try
            {
                var sudoExecutor = CreateSudoPromptExecutor();
                
                // The path is wrapped in quotes so that spaces in folder names stay part of one
                // argument.
                var parameters = $"\"{serviceExePath}\" --uninstaller";
                var options = new SudoOptions
                {
                    Name = "Vallania Connect +",
                    Icns = "/Applications/Vallania Connect +/Vallania Connect +.app/Contents/Resources/electron.icns"
                };
                
                // The elevation prompt is shown here, and the call waits until the service exits,
                // which supplies the exit code and captured output.
                var result = await sudoExecutor.ExecAsync(parameters, options);
                
                Log.Information("Connect service completed. Stdout: {Stdout}", result.Stdout);
                if (!string.IsNullOrEmpty(result.Stderr))
                {
                    Log.Warning("Connect service stderr: {Stderr}", result.Stderr);
                }
                
                return result.ExitCode;
            }
            catch (InvalidOperationException ex) when (ex.Message.Contains("User did not grant permission", StringComparison.OrdinalIgnoreCase))
            {
                Log.Warning(ex, "User cancelled the elevation prompt");
                return -1;
            }
            catch (TimeoutException ex)
            {
                Log.Error(ex, "Elevation prompt timed out");
                return -1;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error launching connect service with admin elevation");
                return -1;
            }
        }

        /// <summary>
        /// Creates the appropriate SudoPromptExecutor for the current platform.
        /// </summary>
        private static ISudoPromptExecutor CreateSudoPromptExecutor()
        {
            // Concrete file system, environment and path helpers are built here on each call, with
            // no shared instances.
            var fileSystem = new Quanero.Shareable.Core.FileSystemHelper(new FileSystem());
            var environment = new Quanero.Shareable.Wrappers.EnvironmentWrapper();
            var pathHelper = new Quanero.Shareable.Core.PathHelper(environment);
            
            // Create the process helper for the current platform
            var loggerFactory = NullLoggerFactory.Instance;
            // The platform is chosen at run time: Windows gets the Windows helper, and every other
            // OS gets the Mac one. Logging from these helpers is discarded through the null logger
            // factory.
            IProcessHelper processHelper = OperatingSystem.IsWindows() 
                ? new ProcessHelperWin(loggerFactory)
                : new ProcessHelperMac(loggerFactory);
            
            // The validator and executor share the same process helper, and the executor type
            // follows the same Windows check.
            var inputValidator = new SudoInputValidator(processHelper);
            
            return OperatingSystem.IsWindows()
                ? new WindowsExecutor(fileSystem, pathHelper, inputValidator, processHelper)
                : new MacExecutor(fileSystem, pathHelper, inputValidator, processHelper);
        }

        /// <summary>
        /// Adds the increment to the current ProgressValue, caps the sum at 1, and animates there
        /// over 500 ms; for example, 0 + 0.2 animates from 0 to 0.2.
        /// </summary>
        private async Task IncreaseProgress(double increment)
        {
            Log.Information("Inside IncreaseProgress with increment: {0}", increment);

            // Get the current progress value
            double currentProgress = _uninstallerViewModal.ProgressValue;
            double animationduration = 500; // Animation duration in milliseconds

            // Calculate the new total progress percentage
            double totalProgress = currentProgress + increment;

            // Ensure the progress value doesn't exceed the maximum
            totalProgress = Math.Min(totalProgress, 1);

            Log.Information("Current: {0}, Target: {1}", currentProgress, totalProgress);

            // Animate the progress using our custom animation method
            await AnimateProgressTo(totalProgress, (uint)animationduration);
        }

        /// <summary>
        /// Interpolates linearly from the value present at the call. For example, going from 0.2 to
        /// 1 over 500 ms, at 250 ms it sets 0.2 + 0.8 × 0.5 = 0.6.
        /// </summary>
        private async Task AnimateProgressTo(double targetValue, uint durationMs)
        {
            double startValue = _uninstallerViewModal.ProgressValue;
            double totalChange = targetValue - startValue;

            // Use a stopwatch for more precise timing
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();
            var duration = TimeSpan.FromMilliseconds(durationMs);

            // With a zero duration the loop never runs and the value jumps straight to the target.
            while (stopwatch.Elapsed < duration)
            {
                // Calculate progress (0 to 1)
                var elapsedTime = stopwatch.Elapsed;
                // The elapsed ratio is capped at 1, so a late tick cannot overshoot the target.
                double progress = Math.Min(1.0, elapsedTime.TotalMilliseconds / duration.TotalMilliseconds);

                // Calculate the current value
                double currentValue = startValue + (totalChange * progress);
                // Writes go through the view model, so bound controls update on each tick of about
                // 16 ms.
                _uninstallerViewModal.ProgressValue = currentValue;

                // Smaller delay for smoother animation
                await Task.Delay(16); // ~60fps
            }

            // Ensure we reach the final value exactly
            _uninstallerViewModal.ProgressValue = targetValue;
            // The loop can stop short of the target, so the assignment before this line sets the
            // exact target value.
            Log.Information("Animation completed. Final progress: {0}", _uninstallerViewModal.ProgressValue);
        }
    }
}
