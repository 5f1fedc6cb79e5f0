namespace ObleZo.Utilities.ApplicationLauncher
{
    /// <summary>
    /// Starts the product's own executables with the given command-line arguments.
    /// </summary>
    public interface IApplicationLauncher
    {
        /// <summary>
        /// Starts the main UI application.
        /// </summary>
        void LaunchMainApplication(IList<string> arguments);

        /// <summary>
        /// Starts the local service (HLS) in another mode, such as setup.
        /// </summary>
        void LaunchHls(IList<string> arguments);

        /// <summary>
        /// Starts the MS component.
        /// </summary>
        void LaunchMS(IList<string> arguments);
    }
}
