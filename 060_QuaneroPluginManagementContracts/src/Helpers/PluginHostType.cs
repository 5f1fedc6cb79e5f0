namespace Quanero.PluginManagement.Contracts.Helpers
{
    /// <summary>
    /// Represents the type of plugin host client.
    /// </summary>
    public enum PluginHostType
    {
        /// <summary>
        /// Values are explicit, and InCopy has no counterpart in PluginType.
        /// </summary>
        Unknown = 0,

        Photoshop = 1,

        InDesign = 2,

        InCopy = 3,

        Illustrator = 4,

        AfterEffects = 5,

        IWork = 6,

    }
}
