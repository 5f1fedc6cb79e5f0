/*
 * Sent by each setup worker to Setup.Supervisor when its Start handling ends.
 */
namespace ObleZo.HLS.Actors.Messages.Launcher
{
    public class SetupCompletion
    {
    }
}
