/*
 * Marker message with no fields; its type alone is the signal.
 */
namespace ObleZo.Actor.Core.Messages;

public class Finish
{
    public Finish(){}
}
