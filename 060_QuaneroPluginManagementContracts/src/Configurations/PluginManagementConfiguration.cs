namespace Quanero.PluginManagement.Contracts.Configurations
{
    /// <summary>
    /// Unset properties keep their initializers: fonts are deactivated on app close but not on
    /// document close, the pool has five event actors, and batches hold 250 Md5 values. With that
    /// batch size, 600 values take three queries of 250, 250 and 100.
    /// </summary>
    public class PluginManagementConfiguration
    {
        /// <summary>
        /// Gets or sets a value indicating whether fonts should be deactivated when a document is closed.
        /// Default is false (fonts are NOT deactivated on document close).
        /// </summary>
        public bool DeactivateOnDocumentClose { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether fonts should be deactivated when the application is closed.
        /// Default is true (fonts ARE deactivated on app close).
        /// </summary>
        public bool DeactivateOnAppClose { get; set; } = true;

        /// <summary>
        /// Gets or sets the number of event actor instances in the pool.
        /// Default is 5.
        /// </summary>
        public int EventActorPoolSize { get; set; } = 5;

        /// <summary>
        /// Gets or sets the max number of <c>Md5</c> values per project-fonts batch fetch query.
        /// Default is 250.
        /// </summary>
        public int MetadataBatchSize { get; set; } = 250;
    }
}
