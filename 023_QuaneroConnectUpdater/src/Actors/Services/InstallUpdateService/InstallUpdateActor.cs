/*
 * Runs a guarded self-update when a StartInstall message arrives. It checks the admin policy
 * stored in the key-value vault and fetches update info. It then validates the download, unzipping
 * the archive when the installer is absent and checking SHA-256 hashes and the code signature.
 * After that it stops running processes, validates the installer again, runs it and records the
 * result with the audit service. The outcomes end by asking the parent actor to terminate the
 * application rather than stopping this actor. Host shutdown comes in through the
 * ApplicationStopping token, which only the hash and signature checks observe.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Quanero.ConnectUpdater.Actors.Messages;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.ConnectUpdater.Services;
using Quanero.ConnectUpdater.Services.SignatureVerification;
using Quanero.ConnectUpdater.Utils;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using System.IO;
using System.IO.Abstractions;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.ConnectUpdater.Actors.Services.InstallUpdateService;

/// <summary>
/// Handles only StartInstall. Because the handler is registered with ReceiveAsync, Akka processes
/// no further messages for this actor until the whole install task has finished.
/// </summary>
public class InstallUpdateActor : ReceiveActor, IWithUnboundedStash
{
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly ITrayNotificationService _trayNotificationService;
    private readonly IHashCalculator _hashCalculator;
    private readonly IFileSystem _fileSystem;
    private readonly DownloadConfigOptions _downloadConfig;
    private readonly IUpdaterUtils _installUtils;
    private readonly IVersionCheckService _versionCheckService;
    private readonly IKeyValueVault _keyValueVault;
    private readonly IHostApplicationLifetime _hostApplicationLifetime;
    private readonly IAppUpdateAuditService _appUpdateAuditService;
    private readonly IInstallerSignatureVerifier _installerSignatureVerifier;
    /// <summary>
    /// Akka assigns this for actors that implement IWithUnboundedStash; the null-forgiving
    /// initializer only silences the nullability warning until then.
    /// </summary>
    public IStash Stash { get; set; } = null!;

    public InstallUpdateActor(
        ITrayNotificationService trayNotificationService,
        IHashCalculatorFactory hashCalculatorFactory,
        IFileSystem fileSystem,
        IOptions<DownloadConfigOptions> downloadOptions,
        IUpdaterUtils installUtils,
        IVersionCheckService versionCheckService,
        IKeyValueVault keyValueVault,
        IHostApplicationLifetime hostApplicationLifetime,
        IAppUpdateAuditService appUpdateAuditService,
        IInstallerSignatureVerifier installerSignatureVerifier)
    {
        _trayNotificationService = trayNotificationService ?? throw new ArgumentNullException(nameof(trayNotificationService));
        _fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
        _downloadConfig = downloadOptions.Value;
        _installUtils = installUtils ?? throw new ArgumentNullException(nameof(installUtils));
        _versionCheckService = versionCheckService ?? throw new ArgumentNullException(nameof(versionCheckService));
        // Every file hash this actor computes is SHA-256 and is compared against the checksums
        // carried in the update info.
        _hashCalculator = hashCalculatorFactory.Create(HashAlgorithm.SHA256);
        _keyValueVault = keyValueVault ?? throw new ArgumentNullException(nameof(keyValueVault));
        _hostApplicationLifetime = hostApplicationLifetime ?? throw new ArgumentNullException(nameof(hostApplicationLifetime));
        _appUpdateAuditService = appUpdateAuditService ?? throw new ArgumentNullException(nameof(appUpdateAuditService));
        _installerSignatureVerifier = installerSignatureVerifier ?? throw new ArgumentNullException(nameof(installerSignatureVerifier));

        // StartInstall is the only message registered, so the actor leaves any other message
        // unhandled.
        ReceiveAsync<UpdaterMessages.StartInstall>(HandleStartInstall);

        _logger.Info("InstallUpdateActor created");
    }

    private async Task HandleStartInstall(UpdaterMessages.StartInstall _)
    {
        // Holds the trigger message while the install runs; the finally block discards it whatever
        // the outcome.
        Stash.Stash();
        try
        {
            _logger.Info("Starting installation process...");
            // Only the hashing and signature checks receive this token. The audit calls pass
            // default and the 4-second delay takes no token, so shutdown does not interrupt them.
            var cancellationToken = _hostApplicationLifetime.ApplicationStopping;
            await _appUpdateAuditService.EnsureAuthenticatedContextAsync(default);

            if (!IsUpdateEnabledByPolicy())
            {
                _logger.Warning("Update is disabled by admin policy. Aborting installation.");
                // No target version is passed because update info has not been fetched yet at this
                // point.
                await FailInstallationAsync(
                  "Installation blocked: updates are disabled by your administrator",
                  "Update disabled by admin policy");
                return;
            }

            var updateInfo = await _versionCheckService.GetApplicationUpdateInfoAsync();
            var targetVersion = updateInfo.Version;
            if (!string.IsNullOrEmpty(updateInfo.ErrorMessage))
            {
                _logger.Warning("Failed to get application update info: {0}", updateInfo.ErrorMessage);
                await FailInstallationAsync(
                    "Failed to get application update info: " + updateInfo.ErrorMessage,
                    "Failed to get update info",
                    targetVersion);
                return;
            }

            // Covers archive extraction when needed, plus checksum and signature checks. On
            // failure the whole download directory is deleted, so a later run starts without the
            // rejected files.
            if (!await ValidateDownloadedFileAsync(updateInfo, cancellationToken))
            {
                _logger.Error("Package validation failed - file is corrupted or tampered");
                var downloadFolder = _versionCheckService.GetDownloadDirectory();
                if (_fileSystem.Directory.Exists(downloadFolder))
                {
                    _logger.Info("Cleaning up download directory: {0}", downloadFolder);
                    _fileSystem.Directory.Delete(downloadFolder, true);
                }
                await FailInstallationAsync(
                    "Download file validation failed",
                    "Package validation failed",
                    targetVersion);
                return;
            }

            _logger.Info("Package validation passed. File is valid.");

            string installerPath = _installUtils.GetPackagePath();

            _installUtils.KillRunningProcesses();

            // A failed launch is only logged; installation continues regardless.
            bool clientLaunched = _installUtils.LaunchPelleMexManager();
            if (!clientLaunched)
            {
                _logger.Warning("Failed to launch Vallania Connect + Manager, but continuing with installation");
            }

            // A fixed pause that takes no cancellation token, placed between the process kill and
            // launch and the installer run.
            await Task.Delay(4000);

            // The installer is hashed and signature-checked again right before it runs, so a file
            // changed since the first check, during the kill, launch and delay, is not executed.
            // The && skips the signature check when the hash already fails.
            bool isPackageValid = await ValidatePackageChecksumAsync(installerPath, updateInfo, cancellationToken)
                && await ValidatePackageSignatureAsync(installerPath, cancellationToken);
            // Unlike the other failure branches, this one records no audit failure. It notifies
            // the tray, removes the download directory and requests termination directly.
            if (!isPackageValid)
            {
                _logger.Error("Package re-validation failed before installation");
                _trayNotificationService.NotifyInstallFailure("Download file validation failed");
                var downloadFolder = _versionCheckService.GetDownloadDirectory();
                if (_fileSystem.Directory.Exists(downloadFolder))
                {
                    _fileSystem.Directory.Delete(downloadFolder, true);
                }
                RequestTermination("Package re-validation failed");
                return;
            }

            // True means the installer ran and exited with code 0.
            bool installStarted = await _installUtils.RunInstallerAsync(installerPath);
            if (!installStarted)
            {
                _logger.Error("Failed to run installer");
                await FailInstallationAsync("Installation failed", "Installation failed", targetVersion);
                return;
            }

            _logger.Info("Installation initiated successfully");
            // Reports the target version and the update-enabled time taken from the fetched info.
            await _appUpdateAuditService.TrackUpdateCompletedAsync(targetVersion, updateInfo.UpdateEnabledAt, default);
            _trayNotificationService.NotifyInstallSuccess();

            RequestTermination("Installation completed");
        }
        catch (OperationCanceledException)
        {
            // Reached when the stopping token fires during hashing or signature checking. Shutdown
            // is not audited as a failure here.
            _logger.Info("Installation cancelled during shutdown");
            RequestTermination("Installation cancelled");
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Exception during installation");
            // No target version is passed, so exceptions thrown after update info was fetched are
            // audited without it. If this call itself throws, the exception leaves the handler and
            // no termination request is sent.
            await FailInstallationAsync(
                "Installation error: " + ex.Message,
                "Installation exception: " + ex.Message);
        }
        finally
        {
            Stash.ClearStash();
        }
    }

    /// <summary>
    /// Audits first, then notifies the tray, then requests termination. An exception from the
    /// awaited audit call skips the other two steps.
    /// </summary>
    private async Task FailInstallationAsync(string trayMessage, string auditReason, string? targetVersion = null)
    {
        await _appUpdateAuditService.TrackUpdateFailedAsync(auditReason, targetVersion, default);
        _trayNotificationService.NotifyInstallFailure(trayMessage);
        RequestTermination(auditReason);
    }

    private bool IsUpdateEnabledByPolicy()
    {
        var value = _keyValueVault.GetValue(VaultId.AdminSetting, "UpdateEnabled");
        // A missing setting counts as enabled.
        if (value is null)
        {
            return true;
        }

        // Only a value that bool.TryParse reads as false disables updates. For example, "False"
        // returns false, while "no" fails to parse and returns true.
        return !bool.TryParse(value, out var enabled) || enabled;
    }

    /// <summary>
    /// Returns false instead of throwing for ordinary errors, but lets cancellation propagate.
    /// </summary>
    private async Task<bool> ValidateDownloadedFileAsync(UpdaterMessages.ApplicationUpdateInfo updateInfo, CancellationToken cancellationToken)
    {
        try
        {
            string zipPath = Path.Combine(_installUtils.GetDownloadDirectory(), _downloadConfig.ZipFileName);
            string installerPath = _installUtils.GetPackagePath();

            // An installer already on disk skips the archive entirely. Otherwise the zip must
            // exist, match its checksum and extract before the installer itself is checked.
            var isInstallerPresent = _fileSystem.File.Exists(installerPath);
            if (!isInstallerPresent && !await ValidateAndUnzipAsync(zipPath, updateInfo, cancellationToken))
            {
                return false;
            }

            if (!await ValidatePackageChecksumAsync(installerPath, updateInfo, cancellationToken))
            {
                return false;
            }

            bool signatureValid = await ValidatePackageSignatureAsync(installerPath, cancellationToken);
            return signatureValid;
        }
        catch (OperationCanceledException)
        {
            // Rethrown so the handler's cancellation branch ends the install as a shutdown rather
            // than as a validation failure.
            throw;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error during file validation");
            return false;
        }
    }

    private async Task<bool> ValidateAndUnzipAsync(string zipPath, UpdaterMessages.ApplicationUpdateInfo updateInfo, CancellationToken cancellationToken)
    {
        if (!_fileSystem.File.Exists(zipPath))
        {
            _logger.Error("Downloaded zip file not found at {0}", zipPath);
            return false;
        }

        // A missing expected checksum is treated as a failure, never as a pass.
        if (string.IsNullOrEmpty(updateInfo.ZipChecksum))
        {
            _logger.Error("No zip checksum available, cannot validate downloaded archive");
            return false;
        }

        bool zipValid = await ValidateZipChecksumAsync(zipPath, updateInfo.ZipChecksum, cancellationToken);
        if (!zipValid)
        {
            return false;
        }

        bool unzipSuccess = UnzipPackageAsync(zipPath);
        return unzipSuccess;
    }

    private async Task<bool> ValidateZipChecksumAsync(string zipPath, string expectedChecksum, CancellationToken cancellationToken)
    {
        _logger.Info("Validating ZIP file SHA-256 checksum...");
        string actualHash = await _hashCalculator.ComputeFileHash(zipPath, cancellationToken);

        // The comparison ignores case, so digests that differ only in letter case match; "AB12"
        // equals "ab12".
        if (!string.Equals(actualHash, expectedChecksum, StringComparison.OrdinalIgnoreCase))
        {
            _logger.Error("ZIP SHA-256 mismatch. Expected: {0}, Actual: {1}", expectedChecksum, actualHash);
            return false;
        }

        _logger.Info("ZIP SHA-256 checksum validated successfully");
        return true;
    }

    private bool UnzipPackageAsync(string zipPath)
    {
        _logger.Info("Extracting package from ZIP...");
        // Extracts into the directory the zip path was built from.
        bool unzipSuccess = _installUtils.UnzipFile(zipPath, _installUtils.GetDownloadDirectory());
        if (!unzipSuccess)
        {
            _logger.Error("Failed to unzip downloaded file");
            return false;
        }

        _logger.Info("Package extracted successfully");
        return true;
    }

    /// <summary>
    /// Shared by the first validation and the pre-install re-check. A missing file or missing
    /// expected checksum fails, and a mismatch deletes the installer, so a later run falls back to
    /// the archive.
    /// </summary>
    private async Task<bool> ValidatePackageChecksumAsync(string installerPath, UpdaterMessages.ApplicationUpdateInfo updateInfo, CancellationToken cancellationToken)
    {
        if (!_fileSystem.File.Exists(installerPath))
        {
            _logger.Error("Package file not found at {0}", installerPath);
            return false;
        }

        if (string.IsNullOrEmpty(updateInfo.PkgChecksum))
        {
            _logger.Error("No package checksum available, aborting installation");
            return false;
        }

        _logger.Info("Validating package SHA-256 checksum...");
        string actualHash = await _hashCalculator.ComputeFileHash(installerPath, cancellationToken);

        if (!string.Equals(actualHash, updateInfo.PkgChecksum, StringComparison.OrdinalIgnoreCase))
        {
            _logger.Error("Package SHA-256 mismatch. Expected: {0}, Actual: {1}", updateInfo.PkgChecksum, actualHash);
            _fileSystem.File.Delete(installerPath);
            return false;
        }

        _logger.Info("Package SHA-256 checksum validated successfully");
        return true;
    }

    private async Task<bool> ValidatePackageSignatureAsync(string installerPath, CancellationToken cancellationToken)
    {
        _logger.Info("Validating package code-signing authority...");
        // Beyond the hash, the installer must pass the verifier's signer check. A false result
        // fails validation without deleting the file.
        var signatureValid = await _installerSignatureVerifier.VerifyVallaniaSignerAsync(installerPath, cancellationToken);
        if (!signatureValid)
        {
            _logger.Error("Package signer verification failed for {0}", installerPath);
            return false;
        }

        _logger.Info("Package code-signing authority validated successfully");
        return true;
    }

    /// <summary>
    /// Only sends a message asking the parent to end the application. This actor does not stop
    /// itself and leaves the actual shutdown to the parent.
    /// </summary>
    private void RequestTermination(string reason)
    {
        _logger.Info("Requesting termination: {0}", reason);
        Context.Parent.Tell(new UpdaterMessages.TerminateApplication(reason));
    }

    protected override void PreRestart(Exception reason, object message)
    {
        // Returns any still-stashed messages to the mailbox before the default restart handling,
        // so the new instance receives them. The null-conditional guards a stash that was never
        // assigned.
        Stash?.UnstashAll();
        _logger.Warning(reason, "InstallUpdateActor restarting");
        base.PreRestart(reason, message);
    }
}
