/*
 * A message class with no data; its type alone identifies it.
 */
namespace ObleZo.HLS.Actors.Messages.Service.Request
{
    public class InitMainController
    {
    }
}
