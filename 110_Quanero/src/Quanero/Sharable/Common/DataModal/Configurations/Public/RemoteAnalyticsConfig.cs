namespace Quanero.Sharable.Common.DataModal.Configurations.Public;

/// <summary>     /// Configuration settings for remote analytics tracking     /// and data collection services.     /// </summary>
public class RemoteAnalyticsConfig {
    public bool All { get; }
    public bool Adobe { get; }
    public bool Heap { get; }

    /// <summary>
    /// Any flag left null is on, so analytics is enabled unless turned off.
    /// </summary>
    public RemoteAnalyticsConfig(bool? all = null, bool? adobe = null, bool? heap = null) {
        All = all ?? true;
        Adobe = adobe ?? true;
        Heap = heap ?? true;
    }
}
