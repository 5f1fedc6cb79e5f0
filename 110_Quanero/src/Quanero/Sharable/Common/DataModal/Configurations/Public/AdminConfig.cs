namespace Quanero.Sharable.Common.DataModal.Configurations.Public;

/// <summary>     /// The root configuration class for the application.     /// Contains all public configuration sections and settings.     /// </summary>
public class AdminConfig {
    public RemoteTrackingConfig RemoteTracking { get; }
    public ThinClientConfig FontBridge { get; }

    /// <summary>
    /// A missing section gets its own defaults, so both properties are never null.
    /// </summary>
    public AdminConfig(RemoteTrackingConfig remoteTracking = null, ThinClientConfig fontbridge = null) {
        RemoteTracking = remoteTracking ?? new RemoteTrackingConfig();
        FontBridge = fontbridge ?? new ThinClientConfig();
    }
}
