namespace Quanero.IWorkIntegration.Contracts.Configuration
{
    /// <summary>
    /// Property initializers supply the defaults that apply whenever a setting is absent from the
    /// section.
    /// </summary>
    public class IWorkIntegrationConfig
    {
        /// <summary>
        /// Name of the configuration section these settings are read from.
        /// </summary>
        public const string SectionName = "IWorkIntegration";
        
        /// <summary>
        /// Polling interval in seconds (default: 3 seconds)
        /// </summary>
        public int PollingIntervalSeconds { get; set; } = 3;

        /// <summary>
        /// Enable/disable background polling for control data
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Background service poll interval in seconds (default: 5 seconds)
        /// </summary>
        public int BackgroundPollingIntervalSeconds { get; set; } = 5;

        /// <summary>
        /// Enable platform-backed document metadata API.
        /// </summary>
        public bool DocumentMetadataApiEnabled { get; set; } = true;
    }
}
