/*
 * An empty request answered with an InstalledVersionsReport in UIWorkerActor.
 */
namespace ObleZo.HLS.Actors.Messages.Launcher
{
    public class ReadInstalledVersionsReport
    {
    }
}
