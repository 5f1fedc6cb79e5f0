namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;

/// <summary>
/// Routed by the FontIO client actor to its subscribers when the FontIO process exits unexpectedly.
/// </summary>
public class FontIOCrashedRequestMessage
{
    public const string MessageType = "FontIOCrashed";
}
