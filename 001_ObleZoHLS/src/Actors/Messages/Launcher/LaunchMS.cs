/*
 * An empty message that tells HlsLauncherWorker to launch MS and then stop.
 */
namespace ObleZo.HLS.Actors.Messages.Launcher
{
    public class LaunchMS
    {
    }
}
