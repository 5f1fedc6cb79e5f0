namespace Quanero.Sharable.Common.DataModal.Configurations.Public;

/// <summary>     /// Configuration settings for remote tracking functionality,     /// including analytics and logging settings.     /// </summary>
public class RemoteTrackingConfig {
    public bool All { get; }
    public RemoteAnalyticsConfig Analytics { get; }
    private readonly RemoteLoggingConfig _logging;

    /// <summary>
    /// Null means "not set": All then defaults to true, and each missing section is built with its
    /// own defaults.
    /// </summary>
    public RemoteTrackingConfig(bool? all = null, RemoteAnalyticsConfig analytics = null,
        RemoteLoggingConfig logging = null) {
        All = all ?? true;
        Analytics = analytics ?? new RemoteAnalyticsConfig();
        _logging = logging ?? new RemoteLoggingConfig();
    }
}
