/*
 * Sends update, download and install status events to the tray client over ZeroMQ as JSON. Each
 * public method builds an anonymous payload, serializes it with System.Text.Json default options,
 * and calls SendEvent with a fresh GUID as the correlation ID. No reply is awaited. Exceptions are
 * caught and logged, never rethrown. A false result from SendEvent is only logged, so callers
 * cannot tell whether the tray got the message.
 */
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using System.Text.Json;
using Quanero.ConnectUpdater.Models;

namespace Quanero.ConnectUpdater.Services;

public class TrayNotificationService : ITrayNotificationService
{
    private readonly ILogger<TrayNotificationService> _logger;
    private readonly IZeroMqClient _zeroMqClient;
    
    // ZeroMQ message target and event types constants
    private const string TrayTarget = "MT_TRAY_CLIENT";
    private const string EventUpdateAvailable = "UPDATE_AVAILABLE";
    private const string EventDownloadComplete = "DOWNLOAD_COMPLETE";
    private const string EventDownloadError = "DOWNLOAD_ERROR";
    private const string EventInstallResult = "INSTALL_RESULT";

    public TrayNotificationService(
        ILogger<TrayNotificationService> logger,
        IZeroMqClient zeroMqClient)
    {
        // Null dependencies fail at construction, not on the first notification.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _zeroMqClient = zeroMqClient ?? throw new ArgumentNullException(nameof(zeroMqClient));
    }

    /// <summary>
    /// Notifies the tray client that an update is available.
    /// </summary>
    /// <param name="notification">Update available notification details</param>
    public void NotifyUpdateAvailable(UpdateAvailableNotification notification)
    {
        try
        {
            // With default serializer options, property names are written as spelled. Outer keys
            // come out PascalCase, while the nested policy keys are lowercase because they are
            // written that way. Renaming any property changes the JSON key the tray receives. Null
            // Version and ReleaseNote become empty strings, so those keys are always present.
            var payload = new {
                IsAvailable = notification.IsAvailable,
                Version = notification.Version ?? string.Empty,
                ReleaseNote = notification.ReleaseNote ?? string.Empty,
                AdminAllowed = notification.AdminAllowed,
                DeprecatingPolicy = new {
                    deprecating = notification.DeprecatingPolicy.Deprecating,
                    deprecated = notification.DeprecatingPolicy.Deprecated,
                    deprecatedAndBlocked = notification.DeprecatingPolicy.DeprecatedAndBlocked
                }
            };

            // The correlation ID is new for each send and is not kept; nothing here matches it
            // against a reply.
            var result = _zeroMqClient.SendEvent(TrayTarget, EventUpdateAvailable, JsonSerializer.Serialize(payload), Guid.NewGuid().ToString());
            _logger.LogInformation("Sent {Event} notification to tray: {Success}", EventUpdateAvailable, result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to notify tray about update availability");
        }
    }

    /// <summary>
    /// Notifies the tray client that a download has completed.
    /// </summary>
    /// <param name="notification">Download completion notification details</param>
    public void NotifyDownloadComplete(DownloadCompleteNotification notification)
    {
        try
        {
            // This is the same shape as the update-available payload plus Success and
            // ErrorMessage; a null ErrorMessage is sent as an empty string.
            var payload = new {
                Success = notification.Success,
                Version = notification.Version ?? string.Empty,
                ReleaseNote = notification.ReleaseNote ?? string.Empty,
                ErrorMessage = notification.ErrorMessage ?? string.Empty,
                AdminAllowed = notification.AdminAllowed,
                DeprecatingPolicy = new {
                    deprecating = notification.DeprecatingPolicy.Deprecating,
                    deprecated = notification.DeprecatingPolicy.Deprecated,
                    deprecatedAndBlocked = notification.DeprecatingPolicy.DeprecatedAndBlocked
                }
            };

            var result = _zeroMqClient.SendEvent(TrayTarget, EventDownloadComplete, JsonSerializer.Serialize(payload), Guid.NewGuid().ToString());
            _logger.LogInformation("Sent {Event} notification to tray: {Result}", EventDownloadComplete, result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to notify tray about download completion");
        }
    }

    /// <summary>
    /// Notifies the tray client about a download error.
    /// </summary>
    /// <param name="errorMessage">Error message to send to tray client</param>
    /// <param name="version">Non-empty when the failure is associated with a specific release (e.g. unsigned installer)</param>
    public void NotifyDownloadError(string errorMessage, string? version)
    {
        try
        {
            // Success is always false here. A null version is sent as an empty string, while
            // errorMessage is passed through unchanged.
            var payload = new { Success = false, Version = version ?? string.Empty, ErrorMessage = errorMessage };
            var result = _zeroMqClient.SendEvent(TrayTarget, EventDownloadError, JsonSerializer.Serialize(payload), Guid.NewGuid().ToString());
            _logger.LogInformation("Sent {Event} notification to tray: {Result}", EventDownloadError, result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to notify tray about download error");
        }
    }

    /// <summary>
    /// Notifies the tray client about a general error.
    /// </summary>
    /// <param name="errorMessage">Error message to send to tray client</param>
    public void NotifyError(string errorMessage)
    {
        try
        {
            var payload = new { Success = false, ErrorMessage = errorMessage };
            // This reuses the DOWNLOAD_ERROR event type. Its payload differs from
            // NotifyDownloadError only by leaving out the Version key.
            var result = _zeroMqClient.SendEvent(TrayTarget, EventDownloadError, JsonSerializer.Serialize(payload), Guid.NewGuid().ToString());
            _logger.LogInformation("Sent error notification to tray: {Result}", result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to notify tray about error");
        }
    }

    /// <summary>
    /// Notifies the tray client that installation succeeded.
    /// </summary>
    public void NotifyInstallSuccess()
    {
        try
        {
            // Install results use the key Error, not ErrorMessage as the download events do.
            // Success is paired with the fixed ExitCode 0.
            var payload = new { Success = true, ExitCode = 0, Error = string.Empty };
            var result = _zeroMqClient.SendEvent(TrayTarget, EventInstallResult, JsonSerializer.Serialize(payload), Guid.NewGuid().ToString());
            _logger.LogInformation("Sent {Event} success notification to tray: {Result}", EventInstallResult, result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to notify tray about install success");
        }
    }

    /// <summary>
    /// Notifies the tray client that installation failed.
    /// </summary>
    /// <param name="errorMessage">Error message to send to tray client</param>
    public void NotifyInstallFailure(string errorMessage)
    {
        try
        {
            // ExitCode is always 1 here, whatever caused the failure; the detail travels only in
            // Error.
            var payload = new { Success = false, ExitCode = 1, Error = errorMessage };
            var result = _zeroMqClient.SendEvent(TrayTarget, EventInstallResult, JsonSerializer.Serialize(payload), Guid.NewGuid().ToString());
            _logger.LogInformation("Sent {Event} failure notification to tray: {Result}", EventInstallResult, result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to notify tray about install failure");
        }
    }
}
