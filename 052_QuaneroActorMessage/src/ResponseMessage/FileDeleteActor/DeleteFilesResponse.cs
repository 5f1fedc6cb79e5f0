/*
 * Holds one read-only Success flag, fixed when the response is constructed.
 */
namespace Quanero.Actor.Message.ResponseMessage.FileDeleteActor;

public class DeleteFilesResponse(bool success)
{
    public bool Success { get; } = success;
}
