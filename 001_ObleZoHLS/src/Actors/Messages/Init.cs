/*
 * An empty message that starts booting and asks the database supervisor for confirmation.
 */
namespace ObleZo.HLS.Actors.Messages
{
    public class Init
    {
    }
}
