/*
 * Empty marker message that FontIOService sends to InitActor to start it.
 */
namespace Quanero.FontIO.Messages
{
    public class Init
    {
    }
}
