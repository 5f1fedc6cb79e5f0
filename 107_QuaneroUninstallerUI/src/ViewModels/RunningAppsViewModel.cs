using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;
using Quanero.UninstallerUI.Model;
using Quanero.UninstallerUI.GARRALORUtilities.ProcessHelper;
using Serilog;

namespace Quanero.UninstallerUI.ViewModels
{
    /// <summary>
    /// Builds the list of running design apps that have the plugin on disk, for the warning shown
    /// before the action button unlocks.
    /// </summary>
    public class RunningAppsViewModel : INotifyPropertyChanged
    {
        private readonly IProcessHelper _processHelper;
        private readonly PluginsConfig _config;
        private readonly Platform _platform;
        private readonly System.Collections.Generic.Dictionary<string, string> _runtimeVariables;
        private readonly IFileSystem _fileSystem;
        private bool _isChecking;
        private bool _hasRunningApps;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// True while the background process check is running.
        /// </summary>
        public bool IsChecking
        {
            get => _isChecking;
            private set
            {
                if (_isChecking != value)
                {
                    _isChecking = value;
                    OnPropertyChanged();
                    // IsButtonEnabled is derived from this flag, so its change must be raised here
                    // too or the button binding stays stale.
                    OnPropertyChanged(nameof(IsButtonEnabled));
                }
            }
        }

        /// <summary>
        /// True if one or more apps with the plugin installed are running.
        /// Determines whether the warning list is shown.
        /// </summary>
        public bool HasRunningApps
        {
            get => _hasRunningApps;
            private set
            {
                if (_hasRunningApps != value)
                {
                    _hasRunningApps = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// True when the action button should be enabled — once the check completes.
        /// </summary>
        public bool IsButtonEnabled => !IsChecking;

        public ObservableCollection<RunningAppDisplayItem> RunningApps { get; } = new();

        /// <summary>
        /// Plugin config and runtime path variables are read once here, so later config changes are
        /// not seen by this instance.
        /// </summary>
        public RunningAppsViewModel(
            IProcessHelper processHelper,
            ISystemInfo systemInfo,
            IPathHelper pathHelper,
            IFileSystem fileSystem)
        {
            _processHelper = processHelper;
            _platform = systemInfo.Platform;
            _config = PluginsConfigHelper.Load();
            _runtimeVariables = PluginsConfigHelper.BuildRuntimeVariables(pathHelper, _platform);
            _fileSystem = fileSystem;
        }

        /// <summary>
        /// Factory method to create a RunningAppsViewModel with default dependencies.
        /// </summary>
        public static RunningAppsViewModel Create()
        {
            ISystemInfo systemInfo = new SystemInfo();
            IProcessHelper processHelper = new QuaneroProcessHelperFactory(systemInfo).Create();
            IPathHelper pathHelper = new PathHelper(new EnvironmentWrapper());
            IFileSystem fileSystem = new FileSystem();
            return new RunningAppsViewModel(processHelper, systemInfo, pathHelper, fileSystem);
        }

        /// <summary>
        /// Runs the process check on a background thread so the UI stays responsive.
        /// Builds the warning list and determines whether the button should be enabled.
        /// </summary>
        public async Task CheckForRunningAppsAsync()
        {
            IsChecking = true;

            try
            {
                // GetProcessesWithPath enumerates and retrieves process paths via P/Invoke — must stay on a background thread.
                var processNames = PluginsConfigHelper.GetAllProcessNames(_config, _platform);

                // Process enumeration, matching and the disk checks all run inside Task.Run; only
                // the verified list comes back.
                var result = await Task.Run(() =>
                {
                    var processes = _processHelper.GetProcessesWithPath(processNames);
                    var runningMatches = PluginsConfigHelper.MatchRunningApps(_config, _platform, processes, _runtimeVariables);

                    // Verify the plugin is actually present on disk
                    var verified = new System.Collections.Generic.List<RunningAppMatch>();
                    foreach (var match in runningMatches)
                    {
                        var pluginPaths = PluginsConfigHelper.GetPluginPathsForApp(
                            _config, _platform, _runtimeVariables, match.AppId, match.Version);

                        // A match is kept only if at least one of its plugin paths exists as a
                        // file or directory. An app with no paths is dropped.
                        if (pluginPaths.Any(p => _fileSystem.File.Exists(p) || _fileSystem.Directory.Exists(p)))
                            verified.Add(match);
                    }
                    return (IReadOnlyList<RunningAppMatch>)verified;
                });

                // Populate the observable collection on the UI thread
                RunningApps.Clear();
                foreach (var app in result)
                    RunningApps.Add(new RunningAppDisplayItem(app.DisplayName));

                HasRunningApps = RunningApps.Count > 0;
                Log.Information("Running app detection complete: {MatchCount} apps with plugin installed running", result.Count);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Error checking for running apps");
                // On failure the list keeps its previous items while the warning is hidden.
                // IsChecking still drops to false in finally, enabling the button.
                HasRunningApps = false;
            }
            finally
            {
                IsChecking = false;
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
