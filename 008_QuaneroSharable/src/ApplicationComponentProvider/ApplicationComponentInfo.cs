namespace Quanero.Sharable.ApplicationComponentProvider
{
    /// <summary>
    /// Where an installed component lives and which version it is.
    /// </summary>
    public class ApplicationComponentInfo
    {
        public ApplicationComponent Component { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Path { get; set; }
        public string ProcessName { get; set; }
    }
}
