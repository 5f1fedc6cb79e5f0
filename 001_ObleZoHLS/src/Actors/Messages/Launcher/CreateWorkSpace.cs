/*
 * A message class with no data; its type alone identifies it.
 */
namespace ObleZo.HLS.Actors.Messages.Launcher
{
    public class CreateWorkSpace
    {
    }
}
