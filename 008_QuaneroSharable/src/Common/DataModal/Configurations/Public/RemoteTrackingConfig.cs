/*
 * Immutable on/off flags for remote analytics and logging, grouped under one tracking config. Each
 * constructor takes optional nullable arguments, where null means use the default. Omitted nested
 * configs are built with their own defaults.
 */
namespace Quanero.Sharable.Common.DataModal.Configurations.Public;

public class RemoteAnalyticsConfig {
    public bool All { get; }
    public bool Adobe { get; }
    public bool Heap { get; }

    public RemoteAnalyticsConfig(
        bool? all = default,
        bool? adobe = default,
        bool? heap = default) {
        All = all ?? true;
        Adobe = adobe ?? true;
        Heap = heap ?? true;
    }
}

public class RemoteLoggingConfig {
    public bool All { get; }
    public bool Sentry { get; }
    public bool DataDog { get; }

    public RemoteLoggingConfig(
        bool? all = default,
        bool? sentry = default,
        bool? datadog = default) {
        All = all ?? true;
        // Sentry is the only flag that defaults to false when omitted or null, so callers must
        // pass true to enable it.
        Sentry = sentry ?? false;
        DataDog = datadog ?? true;
    }
}

public class RemoteTrackingConfig {
    public bool All { get; }
    public RemoteAnalyticsConfig Analytics { get; }
    public RemoteLoggingConfig Logging { get; }

    public RemoteTrackingConfig(
        bool? all = default,
        RemoteAnalyticsConfig? analytics = default,
        RemoteLoggingConfig? logging = default) {
        All = all ?? true;
        // A null analytics or logging argument is replaced with a default instance, so neither
        // property is ever null.
        Analytics = analytics ?? new RemoteAnalyticsConfig();
        Logging = logging ?? new RemoteLoggingConfig();
    }
}
