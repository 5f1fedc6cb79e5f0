using System;
using System.Globalization;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Helpers;

/// <summary>
/// Maps in-app lifecycle and crash audit events to Adobe CJA event models.
/// </summary>
public static class LifecycleCjaEventMapper
{
    /// <summary>
    /// Maps a tracked audit item and event name into a CJA-compatible event when the event name is a
    /// lifecycle or crash event. For unsupported event names a basic base event is returned.
    /// </summary>
    /// <param name="item">The audit tracking item from an audit:trackevent envelope.</param>
    /// <param name="eventName">The resolved Adobe analytics event name.</param>
    /// <returns>A CJA-specific event, or a plain <see cref="AdobeAnalyticsEvent"/> for other names.</returns>
    public static AdobeAnalyticsEvent TryMap(
        ZeroMqTrackAuditEventItem item,
        AdobeAnalyticsEventName eventName)
    {
        // Every branch stamps OccurredAt when present. Otherwise it uses the current UTC time,
        // which is the mapping time rather than the time the event happened.
        return eventName switch
        {
            AdobeAnalyticsEventName.AppInstalled => MapInstall(item, eventName),
            AdobeAnalyticsEventName.AppLaunched => MapStarted(item, eventName),
            AdobeAnalyticsEventName.AppClosed => MapClose(item, eventName),
            AdobeAnalyticsEventName.AppCrashed => MapCrash(item, eventName),
            AdobeAnalyticsEventName.AppUninstalled => MapUninstall(item, eventName),
            _ => new AdobeAnalyticsEvent
            {
                EventName = eventName.ToEventName(),
                EventNameEnum = eventName,
                Timestamp = item.OccurredAt ?? DateTime.UtcNow
            }
        };
    }

    /// <summary>
    /// Creates a best-effort synthetic uninstall event when no script/app signal is emitted.
    /// </summary>
    /// <param name="occurredAt">Optional event timestamp.</param>
    /// <param name="uninstallReason">Optional reason string.</param>
    /// <param name="uninstallerSource">Optional uninstaller source.</param>
    /// <returns>A CJA-specific uninstall event.</returns>
    public static AdobeAnalyticsEvent CreateUninstallEvent(
        DateTime? occurredAt = null,
        string? uninstallReason = null,
        string? uninstallerSource = null)
    {
        // There is no audit item here, so the reason defaults to empty and the source to
        // "packageManager", the same defaults MapUninstall uses.
        return new AdobeAnalyticsEvent
        {
            EventName = AdobeAnalyticsEventName.AppUninstalled.ToEventName(),
            EventNameEnum = AdobeAnalyticsEventName.AppUninstalled,
            Timestamp = occurredAt ?? DateTime.UtcNow,
            AppUninstall = new AppUninstallDetails
            {
                UninstallStatus = "uninstalled",
                UninstallReason = uninstallReason ?? string.Empty,
                UninstallerSource = uninstallerSource ?? "packageManager"
            }
        };
    }

    /// <summary>Maps a renderer-tracked AppInstall audit event.</summary>
    private static AdobeAnalyticsEvent MapInstall(ZeroMqTrackAuditEventItem item, AdobeAnalyticsEventName eventName)
    {
        // Each field takes the metadata value when present, else a fixed default. Meta returns
        // null for blank strings, so a blank value also gets the default.
        return new AdobeAnalyticsEvent
        {
            EventName = eventName.ToEventName(),
            EventNameEnum = eventName,
            Timestamp = item.OccurredAt ?? DateTime.UtcNow,
            AppInstall = new AppInstallDetails
            {
                InstallStatus = Meta(item, "installStatus") ?? "installed",
                InstallationType = Meta(item, "installationType") ?? "freshInstall",
                InstallerSource = Meta(item, "installerSource") ?? "packageManager"
            }
        };
    }

    /// <summary>Maps a renderer-tracked AppStarted audit event including page fields.</summary>
    private static AdobeAnalyticsEvent MapStarted(ZeroMqTrackAuditEventItem item, AdobeAnalyticsEventName eventName)
    {
        // A missing appSessionId gets a fresh GUID, so this event cannot be correlated with other
        // events of the same session. StartupDurationMilliseconds has no default and may stay
        // null.
        return new AdobeAnalyticsEvent
        {
            EventName = eventName.ToEventName(),
            EventNameEnum = eventName,
            Timestamp = item.OccurredAt ?? DateTime.UtcNow,
            AppStarted = new AppStartedDetails
            {
                LaunchType = Meta(item, "launchType") ?? "coldStart",
                LaunchSource = Meta(item, "launchSource") ?? "desktopIcon",
                AppSessionId = Meta(item, "appSessionId") ?? Guid.NewGuid().ToString(),
                StartupDurationMilliseconds = Meta(item, "startupDurationMilliseconds"),
                IsFirstLaunchAfterInstall = Meta(item, "isFirstLaunchAfterInstall") ?? "false",
                IsFirstLaunchAfterUpdate = Meta(item, "isFirstLaunchAfterUpdate") ?? "false"
            },
            PageInfo = MapPageInfo(item)
        };
    }

    /// <summary>Maps a renderer-tracked AppClose audit event including page fields.</summary>
    private static AdobeAnalyticsEvent MapClose(ZeroMqTrackAuditEventItem item, AdobeAnalyticsEventName eventName)
    {
        // This uses the same session-id fallback as AppStarted, so a close without appSessionId
        // gets a new id unrelated to its start event.
        return new AdobeAnalyticsEvent
        {
            EventName = eventName.ToEventName(),
            EventNameEnum = eventName,
            Timestamp = item.OccurredAt ?? DateTime.UtcNow,
            AppClose = new AppCloseDetails
            {
                CloseType = Meta(item, "closeType") ?? "intentional",
                CloseMethod = Meta(item, "closeMethod") ?? "windowCloseButton",
                CloseReason = Meta(item, "closeReason") ?? "userInitiated",
                AppSessionId = Meta(item, "appSessionId") ?? Guid.NewGuid().ToString(),
                AppUptimeSeconds = Meta(item, "appUptimeSeconds")
            },
            PageInfo = MapPageInfo(item)
        };
    }

    /// <summary>
    /// Maps a main-process-synthesized AppCrash audit event.
    /// </summary>
    private static AdobeAnalyticsEvent MapCrash(ZeroMqTrackAuditEventItem item, AdobeAnalyticsEventName eventName)
    {
        // "reason" takes precedence over "crashReason". The final default "crashed" is later typed
        // as "unhandledException".
        var reason = Meta(item, "reason")
                     ?? Meta(item, "crashReason")
                     ?? "crashed";
        // This stays null when neither key is present; consumers below apply their own fallbacks.
        var exitCode = Meta(item, "exitCode")
                       ?? Meta(item, "errorCode");

        var stackTrace = Meta(item, "stackTrace") ?? string.Empty;
        // A supplied item.ErrorMessage wins. Otherwise the message is synthesized, e.g. reason
        // "oom" and exitCode "137" give "Renderer process gone (oom, exitCode=137)".
        var errorMessage = string.IsNullOrWhiteSpace(item.ErrorMessage)
            ? BuildCrashErrorMessage(reason, exitCode)
            : item.ErrorMessage;

        // Both PageError and AppCrash are filled and share the message, but their error codes can
        // differ. With no item.ErrorCode and exitCode "137", PageError gets the reason while
        // AppCrash gets "137".
        return new AdobeAnalyticsEvent
        {
            EventName = eventName.ToEventName(),
            EventNameEnum = eventName,
            Timestamp = item.OccurredAt ?? DateTime.UtcNow,
            PageError = new PageError
            {
                ErrorCode = string.IsNullOrWhiteSpace(item.ErrorCode) ? reason : item.ErrorCode,
                ErrorMessage = errorMessage,
                ErrorType = "appCrash"
            },
            AppCrash = new AppCrashDetails
            {
                CrashType = Meta(item, "crashType") ?? MapCrashType(reason),
                CrashReason = reason,
                ErrorCode = !string.IsNullOrWhiteSpace(item.ErrorCode) ? item.ErrorCode : exitCode ?? reason,
                ErrorMessage = errorMessage,
                StackTrace = stackTrace,
                CrashSessionId = Meta(item, "crashSessionId")
                                 ?? Meta(item, "appSessionId")
                                 ?? Guid.NewGuid().ToString(),
                AppUptimeSeconds = Meta(item, "appUptimeSeconds"),
                LastKnownScreen = Meta(item, "lastKnownScreen") ?? string.Empty
            }
        };
    }

    /// <summary>Maps a script-tracked AppUninstall audit event.</summary>
    private static AdobeAnalyticsEvent MapUninstall(ZeroMqTrackAuditEventItem item, AdobeAnalyticsEventName eventName)
    {
        return new AdobeAnalyticsEvent
        {
            EventName = eventName.ToEventName(),
            EventNameEnum = eventName,
            Timestamp = item.OccurredAt ?? DateTime.UtcNow,
            AppUninstall = new AppUninstallDetails
            {
                UninstallStatus = Meta(item, "uninstallStatus") ?? "uninstalled",
                UninstallReason = Meta(item, "uninstallReason") ?? string.Empty,
                UninstallerSource = Meta(item, "uninstallerSource") ?? "packageManager"
            }
        };
    }

    /// <summary>Reads renderer-enriched page/web fields from metaData. Absent keys become empty strings.</summary>
    private static AnalyticsPageInfo MapPageInfo(ZeroMqTrackAuditEventItem item)
    {
        // Both URL key spellings are accepted, and "pageURL" is checked first.
        return new AnalyticsPageInfo
        {
            PageName = Meta(item, "pageName") ?? string.Empty,
            PageSection = Meta(item, "pageSection") ?? string.Empty,
            WebCountry = Meta(item, "webCountry") ?? string.Empty,
            WebLanguage = Meta(item, "webLanguage") ?? string.Empty,
            PageUrl = Meta(item, "pageURL")
                      ?? Meta(item, "pageUrl")
                      ?? string.Empty
        };
    }

    /// <summary>Maps in-app crash reason strings to CJA crash type keys.</summary>
    private static string MapCrashType(string reason)
    {
        // Matching ignores case through ToLowerInvariant. Any reason not listed becomes
        // "processTermination". The reason is never null here because MapCrash always supplies a
        // default.
        return reason.ToLowerInvariant() switch
        {
            "oom" => "fatalError",
            "launch-failed" or "integrity-failure" => "fatalError",
            "crashed" => "unhandledException",
            "abnormal-exit" or "killed" => "processTermination",
            "sigsegv" or "sigabrt" or "sigkill" => "osSignal",
            _ => "processTermination"
        };
    }

    /// <summary>
    /// Builds a readable error message for a synthetic crash row when the audit did not include one.
    /// </summary>
    private static string BuildCrashErrorMessage(string? reason, string? exitCode)
    {
        // A whitespace-only exit code is treated as absent, so the shorter form is used.
        if (!string.IsNullOrWhiteSpace(exitCode))
        {
            return $"Renderer process gone ({reason}, exitCode={exitCode})";
        }

        return $"Renderer process gone ({reason})";
    }

    /// <summary>
    /// Reads a string metadata value from <see cref="ZeroMqTrackAuditEventItem.SubjectMetaData"/> and normalizes
    /// <see cref="System.Text.Json.JsonElement"/> and primitive values to strings.
    /// </summary>
    private static string? Meta(ZeroMqTrackAuditEventItem item, string key)
    {
        // A missing key and a stored null both return null, which callers treat as "use the
        // default".
        if (!item.SubjectMetaData.TryGetValue(key, out var value) || value is null)
        {
            return null;
        }

        // Blank plain strings become null so that defaults apply. JSON numbers keep their raw
        // text, so "1.50" stays "1.50". Booleans become lowercase "true"/"false" instead of
        // "True". Other formattable values use the invariant culture, so 1.5 renders as "1.5" on
        // any machine locale.
        return value switch
        {
            string str => string.IsNullOrWhiteSpace(str) ? null : str,
            System.Text.Json.JsonElement element => element.ValueKind switch
            {
                System.Text.Json.JsonValueKind.String => element.GetString(),
                System.Text.Json.JsonValueKind.Number => element.GetRawText(),
                System.Text.Json.JsonValueKind.True => "true",
                System.Text.Json.JsonValueKind.False => "false",
                _ => value.ToString()
            },
            bool boolean => boolean.ToString().ToLowerInvariant(),
            IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString()
        };
    }
}
