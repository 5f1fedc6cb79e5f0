/*
 * Runs one update check for the application and, when a newer build is available, downloads its
 * archive, reporting each outcome to the tray notification service. A StartCheckUpdate message
 * first secures proxy credentials when a system proxy applies to the version URL. It then reads
 * the admin policy from the vault, the persisted deprecated-and-blocked state and the server's
 * update info, and folds them into a DeprecatingPolicy. When a download is needed, the handler
 * sends StartDownload to itself, so the download runs as a second message after the check has
 * finished. Every other way out of either handler sends TerminateApplication to the parent actor.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using System.IO.Abstractions;
using Quanero.ConnectUpdater.Models;
using static Quanero.ConnectUpdater.Actors.Messages.UpdaterMessages;
using Quanero.ConnectUpdater.Services;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Download.Contracts.Interfaces;
using Quanero.Download.Contracts.Enums;
using Quanero.Download.Contracts.Models;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.ConnectUpdater.Utils;

namespace Quanero.ConnectUpdater.Actors.Services.UpdateCheckService
{
    /// <summary>
    /// Implementing IWithUnboundedStash is what lets Akka supply the Stash property; the actor has
    /// no other state beyond the injected services.
    /// </summary>
    public class UpdateCheckAndDownloadActor : ReceiveActor, IWithUnboundedStash
    {
        private readonly IVersionCheckService _versionCheckService;
        private readonly ITrayNotificationService _trayNotificationService;
        private readonly IAssetDownload _assetDownload;
        private readonly IFileSystem _fileSystem;
        /// <summary>
        /// Created from Context during field initialization, which runs while the actor system is
        /// constructing the actor.
        /// </summary>
        private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
        private readonly IKeyValueVault _keyValueVault;
        private readonly IConnectIdentityService _connectIdentityService;
        private readonly IConnectServiceAppDeprecatedBlocked _connectServiceAppDeprecatedBlocked;
        private readonly IConnectServiceLogout _connectServiceLogout;
        private readonly IDeprecationBlocklistService _deprecationBlocklistService;
        private readonly IBuildInfo _buildInfo;
        /// <summary>
        /// Holds the options value read once in the constructor; the version URL and blocklist URL
        /// are taken from this snapshot.
        /// </summary>
        private readonly UpdateServerConfigOptions _updateServer;
        private readonly IProxyCredentialsManager _proxyCredentialsManager;
        private readonly IProxyCredentialRequester _proxyCredentialRequester;
        private readonly IUpdaterUtils _updaterUtils;

        /// <summary>
        /// Not assigned in the constructor; Akka sets it because the class implements
        /// IWithUnboundedStash, so it is usable in the handlers but not during construction.
        /// </summary>
        public IStash Stash { get; set; }

        public UpdateCheckAndDownloadActor(
            IVersionCheckService versionCheckService,
            ITrayNotificationService trayNotificationService,
            IAssetDownload assetDownload,
            IFileSystem fileSystem,
            IKeyValueVault keyValueVault,
            IOptions<UpdateServerConfigOptions> updateServerOptions,
            UpdateCheckActorDependencies deps)
        {
            // Only the deps object itself is null-checked; its members are copied below without
            // individual checks.
            ArgumentNullException.ThrowIfNull(deps);
            _versionCheckService = versionCheckService ?? throw new ArgumentNullException(nameof(versionCheckService));
            _trayNotificationService = trayNotificationService ?? throw new ArgumentNullException(nameof(trayNotificationService));
            _assetDownload = assetDownload ?? throw new ArgumentNullException(nameof(assetDownload));
            _fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
            _keyValueVault = keyValueVault ?? throw new ArgumentNullException(nameof(keyValueVault));
            _updateServer = updateServerOptions?.Value ?? throw new ArgumentNullException(nameof(updateServerOptions));
            _connectIdentityService = deps.ConnectIdentityService;
            _connectServiceAppDeprecatedBlocked = deps.ConnectServiceAppDeprecatedBlocked;
            _connectServiceLogout = deps.ConnectServiceLogout;
            _deprecationBlocklistService = deps.DeprecationBlocklistService;
            _buildInfo = deps.BuildInfo;
            _proxyCredentialsManager = deps.ProxyCredentialsManager;
            _proxyCredentialRequester = deps.ProxyCredentialRequester;
            _updaterUtils = deps.UpdaterUtils;

            // These are the only two message types handled. Because they are registered with
            // ReceiveAsync, the actor takes no further message until the returned task completes.
            ReceiveAsync<StartCheckUpdate>(HandleStartCheckUpdate);
            ReceiveAsync<StartDownload>(HandleStartDownload);

            _logger.Info("UpdateCheckAndDownloadActor created");
        }

        private async Task HandleStartCheckUpdate(StartCheckUpdate a)
        {
            // Parent and Self are read once, before any await, and the captured references are
            // used for the rest of the handler, since continuations after ConfigureAwait(false)
            // may not run on the actor's own scheduler.
            var parent = Context.Parent;
            var self = Self;

            // Stash messages while handling StartCheckUpdate
            Stash.Stash();
            // Stash() above stores the StartCheckUpdate being handled; the finally block clears
            // the stash without redelivering anything.
            try
            {
                _logger.Info("Starting update check...");

                var proxiedUpdateInfo = await TryEnsureProxyCredentialsForVersionCheckAsync();
                if (!proxiedUpdateInfo)
                {
                    // A missing proxy credential ends the run with no tray message; only the log
                    // records the reason.
                    RequestTermination(parent, "Proxy credentials unavailable");
                    return;
                }

                // Read from the local vault before any network call, and carried unchanged into
                // every tray notification built below.
                var adminAllowed = IsUpdateEnabledByPolicy();
                var isAppDeprecatedBsResponse = await ResolveAppDeprecatedBlockedBackgroundServiceAsync().ConfigureAwait(false);
                var updateInfo = await _versionCheckService.GetApplicationUpdateInfoAsync();

                // A non-empty ErrorMessage is treated as failure regardless of the other fields in
                // updateInfo.
                if (!string.IsNullOrEmpty(updateInfo.ErrorMessage))
                {
                    _logger.Warning("Failed to get application update info: {0}", updateInfo.ErrorMessage);
                    _trayNotificationService.NotifyError(updateInfo.ErrorMessage);
                    RequestTermination(parent, "Failed to get update info");
                    return;
                }

                DeprecatingPolicy depPolicy = await ResolveDeprecatingPolicyAsync(isAppDeprecatedBsResponse, updateInfo)
                    .ConfigureAwait(false);

                // There is no return here: after persisting the block and requesting logout, the
                // check goes on, so the tray still gets a notification carrying
                // DeprecatedAndBlocked set to true. An exception from SetAsync reaches the outer
                // catch.
                if (depPolicy.DeprecatedAndBlocked)
                {
                    await HandleDeprecatedAndBlockedAsync()
                        .ConfigureAwait(false);
                }

                string downloadPath = _versionCheckService.GetDownloadFilePath();

                // If no update available: delete any existing download file and notify tray
                if (!updateInfo.IsUpdateAvailable)
                {
                    // Deletes any archive left from an earlier run, so a later update never reuses
                    // a file for a different version.
                    HandleNoUpdateAvailable(downloadPath, updateInfo, adminAllowed, depPolicy);
                    RequestTermination(parent, "No update available");
                    return;
                }

                _logger.Info("Update available: Version {0}", updateInfo.Version);

                // Check if file already downloaded and up-to-date
                if (_fileSystem.File.Exists(downloadPath) && !string.IsNullOrEmpty(updateInfo.ZipChecksum))
                {
                    // The archive is reused only when the server supplied a checksum to compare
                    // against; without one it is always downloaded again.
                    var existingChecksum = await _versionCheckService.CalculateFileChecksum(downloadPath);

                    // Hex digests can differ only in letter case, e.g. "AB12" and "ab12", so the
                    // comparison ignores case.
                    if (string.Equals(existingChecksum, updateInfo.ZipChecksum, StringComparison.OrdinalIgnoreCase))
                    {
                        _logger.Info("Previous download is valid, notifying tray");
                        _trayNotificationService.NotifyDownloadComplete(
                            new DownloadCompleteNotification(
                                true,
                                updateInfo.Version,
                                updateInfo.ReleaseNote,
                                null,
                                adminAllowed,
                                depPolicy));
                        RequestTermination(parent, "Previous download valid");
                        return;
                    }
                    else
                    {
                        _logger.Info("Previous download checksum mismatch, will re-download");
                    }
                }

                // Notify tray about available update before starting download (do not wait for download to finish)
                SendUpdateAvailableNotificationToTray(updateInfo, adminAllowed, depPolicy);

                // Device needs update - tell self to start downloading
                if (!string.IsNullOrEmpty(updateInfo.DownloadUrl) && !string.IsNullOrEmpty(updateInfo.ZipChecksum))
                {
                    // No termination is requested on this path. The message waits in the mailbox
                    // until this handler's task completes, and then HandleStartDownload runs and
                    // ends the application.
                    self.Tell(new StartDownload(
                        updateInfo.DownloadUrl,
                        downloadPath,
                        updateInfo.ZipChecksum,
                        updateInfo.Version,
                        updateInfo.ReleaseNote,
                        adminAllowed,
                        depPolicy));
                }
                else
                {
                    _logger.Error("Download URL or checksum not available");
                    _trayNotificationService.NotifyError("Update available but download information is missing");
                    RequestTermination(parent, "Download info missing");
                }
            }
            catch (Exception ex)
            {
                // Catches failures from any step above, including SetAsync in the
                // deprecated-and-blocked path, and turns them into a tray error plus termination.
                _logger.Error(ex, "Exception during update check");
                _trayNotificationService.NotifyError($"Update check failed: {ex.Message}");
                RequestTermination(parent, "Update check exception");
            }
            finally
            {
                // Clear stash after completion
                Stash.ClearStash();
            }
        }

        /// <summary>
        /// Each exit path, whether success, failed status or exception, reports to the tray and
        /// requests termination.
        /// </summary>
        private async Task HandleStartDownload(StartDownload msg)
        {
            var parent = Context.Parent;

            // Stash any incoming messages while downloading
            Stash.Stash();

            try
            {
                _logger.Info("Starting download from {0} to {1}", msg.Url, msg.TargetPath);

                // GetDirectoryName returns null for a root path; an empty string, as for a bare
                // file name, skips directory creation.
                var downloadDir = System.IO.Path.GetDirectoryName(msg.TargetPath);
                if (!string.IsNullOrEmpty(downloadDir) && !_fileSystem.Directory.Exists(downloadDir))
                {
                    _fileSystem.Directory.CreateDirectory(downloadDir);
                }

                // Delete existing file if it exists
                if (_fileSystem.File.Exists(msg.TargetPath))
                {
                    _fileSystem.File.Delete(msg.TargetPath);
                }

                // The package unpacked from an earlier archive goes too: while one is present the
                // install checks it instead of unpacking the new archive.
                _fileSystem.File.Delete(_updaterUtils.GetPackagePath());

                // The destination falls back to the service's download directory only when
                // downloadDir is null; an empty string is passed through. The server's ZipChecksum
                // is checked as a SHA-256 digest of the archive.
                var downloadRequest = new DownloadRequest
                {
                    DownloadUrl = msg.Url,
                    DestinationPath = downloadDir ?? _versionCheckService.GetDownloadDirectory(),
                    FileName = System.IO.Path.GetFileName(msg.TargetPath),
                    ExpectedCheckSum = msg.Checksum,
                    ChecksumAlgo = HashAlgorithm.SHA256
                };

                var downloadResponse = await _assetDownload.Download(downloadRequest);

                // Any status other than Success counts as failure, and a null error message is
                // replaced by a generic text for the tray.
                if (downloadResponse.Status != DownloadStatus.Success)
                {
                    _logger.Error("Download failed: {0}", downloadResponse.ErrorMessage);
                    _trayNotificationService.NotifyDownloadError(
                        downloadResponse.ErrorMessage ?? "Download failed",
                        msg.Version);
                    RequestTermination(parent, "Download failed");
                    return;
                }

                _logger.Info("Download completed successfully. Version: {0}", msg.Version);
                // Falls back to an all-false policy when the message carries none.
                var depPolicy = msg.DeprecatingPolicy ?? new DeprecatingPolicy(false, false, false);
                _trayNotificationService.NotifyDownloadComplete(new DownloadCompleteNotification(
                    true,
                    msg.Version,
                    msg.ReleaseNote,
                    null,
                    msg.AdminAllowed,
                    depPolicy));
                RequestTermination(parent, "Download completed successfully");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Exception during download");
                _trayNotificationService.NotifyDownloadError($"Download error: {ex.Message}", msg.Version);
                RequestTermination(parent, "Download exception");
            }
            finally
            {
                // Clear stash after download completes
                Stash.ClearStash();
            }
        }

        /// <summary>
        /// Persists the deprecated-and-blocked flag with the running version, then asks
        /// ConnectService to log out.
        /// </summary>
        private async Task HandleDeprecatedAndBlockedAsync()
        {
            // This version string becomes the blocked-at value that
            // ResolveAppDeprecatedBlockedBackgroundServiceAsync compares against on a later run.
            var installedVersion = _buildInfo.AppVersion.ToString();
            var blockSetOk = await _connectServiceAppDeprecatedBlocked.SetAsync(
                    true,
                    installedVersion)
                .ConfigureAwait(false);
            // A failed set is only logged; logout is still requested.
            if (!blockSetOk)
            {
                _logger.Warning(
                    "SET_APP_DEPRECATED_BLOCKED did not complete successfully before logout");
            }

            // Logout failures are swallowed here, unlike failures from SetAsync above, so they do
            // not abort the update check.
            try
            {
                await _connectServiceLogout.RequestStartLogoutAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.Error(
                    ex,
                    "Failed to request ConnectService logout for deprecated-and-blocked");
            }
        }

        private void HandleNoUpdateAvailable(
            string downloadPath,
            ApplicationUpdateInfo updateInfo,
            bool adminAllowed,
            DeprecatingPolicy depPolicy)
        {
            _logger.Info("No update available. Current version is up to date.");
            if (_fileSystem.File.Exists(downloadPath))
            {
                _logger.Info("Deleting existing download file {0}", downloadPath);
                _fileSystem.File.Delete(downloadPath);
            }

            SendUpdateAvailableNotificationToTray(updateInfo, adminAllowed, depPolicy);
        }

        private void SendUpdateAvailableNotificationToTray(
            ApplicationUpdateInfo updateInfo,
            bool adminAllowed,
            DeprecatingPolicy depPolicy)
        {
            // Used for both outcomes: in the no-update path IsUpdateAvailable is false, so the
            // tray receives the same notification type with that flag cleared.
            _trayNotificationService.NotifyUpdateAvailable(new UpdateAvailableNotification(
                updateInfo.IsUpdateAvailable,
                updateInfo.Version,
                updateInfo.ReleaseNote,
                adminAllowed,
                depPolicy));
        }

        /// <summary>
        /// Returns false only when the vault value parses as false; a missing or unparsable value counts as enabled.
        /// Key: "UpdateEnabled" in <see cref="VaultId.General"/>.
        /// </summary>
        private bool IsUpdateEnabledByPolicy()
        {
            var raw = _keyValueVault.GetValue(VaultId.General, "UpdateEnabled");
            if (raw == null)
                return true;

            // bool.TryParse accepts "true" or "false" in any letter case, so "FALSE" disables
            // updates, while "0" or "no" fail to parse and leave them enabled.
            return bool.TryParse(raw, out var parsed) ? parsed : true;
        }

        /// <summary>
        /// Reads the deprecated-and-blocked state from ConnectService.
        /// Clears stale persisted block when <see cref="IBuildInfo.AppVersion"/> does not match blocked-at.
        /// Returns whether the response indicates deprecated-and-blocked this run.
        /// </summary>
        private async Task<bool> ResolveAppDeprecatedBlockedBackgroundServiceAsync(
            CancellationToken cancellationToken = default)
        {
            var outcome = await _connectServiceAppDeprecatedBlocked.GetAsync(cancellationToken).ConfigureAwait(false);
            var isAppDeprecatedBsResponse = false;
            // On a transport or RPC failure the result is false and nothing is cleared.
            if (outcome.TransportOk && outcome.RpcSuccess)
            {
                if (outcome.AppDeprecatedAndBlocked
                    && InstalledVersionMatchesBlockedAt(
                        _buildInfo.AppVersion,
                        outcome.BlockedAtAppVersion))
                {
                    isAppDeprecatedBsResponse = true;
                }
                else if (outcome.AppDeprecatedAndBlocked)
                {
                    // The service reports a block recorded for a different version than the one
                    // running, so the persisted flag is cleared and this run is not treated as
                    // blocked.
                    await TryClearPersistedDeprecatedBlockedAsync("stale blocked-at version")
                        .ConfigureAwait(false);
                }
            }

            return isAppDeprecatedBsResponse;
        }

        private async Task TryClearPersistedDeprecatedBlockedAsync(string reason)
        {
            // Errors are logged and never rethrown, so clearing cannot stop the update check.
            try
            {
                var cleared = await _connectServiceAppDeprecatedBlocked.ClearAsync().ConfigureAwait(false);
                if (!cleared)
                    _logger.Warning("CLEAR_APP_DEPRECATED_BLOCKED did not succeed ({0})", reason);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "CLEAR_APP_DEPRECATED_BLOCKED failed ({0})", reason);
            }
        }

        /// <summary>
        /// Blank blocked-at never matches. Version equality compares every component, so "1.2.3"
        /// parses with an undefined revision and does not equal an installed 1.2.3.0.
        /// </summary>
        private static bool InstalledVersionMatchesBlockedAt(System.Version installed, string blockedAt)
        {
            if (string.IsNullOrWhiteSpace(blockedAt))
                return false;

            var trimmed = blockedAt.Trim();
            try
            {
                return installed == System.Version.Parse(trimmed);
            }
            catch (Exception ex) when (ex is ArgumentException or FormatException or OverflowException)
            {
                // When blocked-at cannot be parsed as a version, it matches only if its trimmed
                // text equals the installed version's string form, ignoring case.
                return string.Equals(trimmed, installed.ToString(), StringComparison.OrdinalIgnoreCase);
            }
        }

        private Task<DeprecatingPolicy> ResolveDeprecatingPolicyAsync(
            bool isAppDeprecatedBsResponse,
            ApplicationUpdateInfo updateInfo)
        {
            // A block confirmed by the background service wins: the blocklist lookup is skipped
            // and the server's policy is copied with only DeprecatedAndBlocked set to true.
            if (isAppDeprecatedBsResponse)
            {
                var policy = updateInfo.DeprecatingPolicy ?? new DeprecatingPolicy(false, false, false);
                return Task.FromResult(policy with
                {
                    DeprecatedAndBlocked = true
                });
            }

            return EnrichDeprecatingPolicyAsync(updateInfo);
        }

        /// <summary>
        /// When the build is deprecated, sets <see cref="DeprecatingPolicy.DeprecatedAndBlocked"/> if the current
        /// user or company is listed in the deprecation blocklist at
        /// <see cref="UpdateServerConfigOptions.DeprecationBlocklistUrl"/>.
        /// </summary>
        private async Task<DeprecatingPolicy> EnrichDeprecatingPolicyAsync(ApplicationUpdateInfo updateInfo)
        {
            var policy = updateInfo.DeprecatingPolicy ?? new DeprecatingPolicy(false, false, false);
            // A build that is not deprecated is never checked against the blocklist.
            if (!policy.Deprecated)
                return policy;

            // Without a configured blocklist URL the policy is returned as the server sent it.
            if (string.IsNullOrWhiteSpace(_updateServer.DeprecationBlocklistUrl))
                return policy;

            try
            {
                var contextIds = await _connectIdentityService.GetContextAsync().ConfigureAwait(false);
                _logger.Info(
                    "Got context: UserId {0}, CompanyId {1}",
                    contextIds.UserId,
                    contextIds.CompanyId);
                var blocked = await _deprecationBlocklistService
                    .IsUserOrCompanyBlockedAsync(
                        _updateServer.DeprecationBlocklistUrl,
                        contextIds.UserId,
                        contextIds.CompanyId)
                    .ConfigureAwait(false);
                // The blocklist result replaces DeprecatedAndBlocked outright, so a false answer
                // clears a true value from the server policy.
                return policy with { DeprecatedAndBlocked = blocked };
            }
            catch (Exception ex)
            {
                _logger.Error(
                    ex,
                    "Failed to apply deprecation blocklist; leaving DeprecatedAndBlocked false");
                // Any failure in the identity or blocklist call returns the server's policy
                // unchanged.
                return policy;
            }
        }

        private async Task<bool> TryEnsureProxyCredentialsForVersionCheckAsync()
        {
            var versionUrl = _updateServer.VersionUrl;
            // A missing or non-absolute version URL means no proxy handling is needed, and the
            // check proceeds.
            if (string.IsNullOrEmpty(versionUrl) || !Uri.TryCreate(versionUrl, UriKind.Absolute, out var versionUri))
                return true;

            // Likewise, when no system proxy applies to the version URL, the check proceeds
            // without credentials.
            if (!SystemProxyHelper.TryGetSystemProxyForRequest(versionUri, out var proxyServerUri))
                return true;

            _logger.Info("System proxy detected for version check: {0}", proxyServerUri);

            // Passed no cancellation token, so this waits for as long as the requester takes to
            // answer.
            var credentials = await _proxyCredentialRequester
                .RequestProxyCredentialsAsync(proxyServerUri, CancellationToken.None)
                .ConfigureAwait(false);

            if (credentials is null)
            {
                _logger.Info("No proxy credentials from ConnectService; stopping update check without user notification");
                return false;
            }

            // Credentials received but not stored also stop the check, the same as receiving none.
            if (!_proxyCredentialsManager.SetCredentials(proxyServerUri, credentials))
            {
                _logger.Info(
                    "Failed to store proxy credentials; stopping update check without user notification");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ends every path of both handlers except the one that dispatches StartDownload.
        /// </summary>
        private void RequestTermination(IActorRef parent, string reason)
        {
            _logger.Info("Requesting termination: {0}", reason);
            parent.Tell(new TerminateApplication(reason));
        }

        protected override void PreRestart(Exception reason, object? message)
        {
            // Unstash all messages before restart to prevent message loss on restart
            Stash?.UnstashAll();
            // UnstashAll puts stashed messages back at the front of the mailbox before
            // base.PreRestart runs, so the restarted instance receives them.
            _logger.Warning(reason, "UpdateCheckAndDownloadActor restarting");
            base.PreRestart(reason, message);
        }
    }
}
