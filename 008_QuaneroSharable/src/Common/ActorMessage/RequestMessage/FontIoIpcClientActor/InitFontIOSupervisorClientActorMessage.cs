namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;

/// <summary>
/// Asks the FontIO client actor to launch FontIO and start serving; answered with
/// InitFontIOSupervisorClientActorResponse.
/// </summary>
public class InitFontIOSupervisorClientActorMessage
{
}
