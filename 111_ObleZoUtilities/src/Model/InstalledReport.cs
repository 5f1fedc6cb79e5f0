namespace ObleZo.Utilities.Model
{
    /// <summary>
    /// An application component and the version that was installed of it.
    /// </summary>
    public class InstalledReport
    {
        public InstalledReport(string appName, string version)
        {
            AppName = appName;
            Version = version;
        }

        public string AppName { get; }

        public string Version { get; }
    }
}
