/*
 * Declares an empty class with no fields, properties or explicit constructor.
 */
namespace Quanero.Actor.Message.RequestMessage.DbActor;

public class DeleteTokenMessage
{
    
}
