/*
 * A message class with no data; its type alone identifies it.
 */
namespace ObleZo.HLS.Actors.Messages.Service.Response
{
    public class InitMainControllerResponse
    {
    }
}
