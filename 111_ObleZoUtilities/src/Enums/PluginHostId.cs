namespace ObleZo.Utilities.Enums
{
    /// <summary>
    /// Host applications of the plug-ins; the name is compared with Plugin.HostId (ID is InDesign).
    /// </summary>
    public enum PluginHostId
    {
        ID,
        BULLETPROOF,
    }
}
