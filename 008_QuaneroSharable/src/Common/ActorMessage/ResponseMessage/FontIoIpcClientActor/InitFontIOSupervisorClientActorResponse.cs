using System;

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor;

/// <summary>
/// The FontIO client actor is ready; Error is null unless the start failed.
/// </summary>
public class InitFontIOSupervisorClientActorResponse
{
    public InitFontIOSupervisorClientActorResponse(Exception error)
    {
        Error = error;
    }

    public Exception Error { get; }
}
