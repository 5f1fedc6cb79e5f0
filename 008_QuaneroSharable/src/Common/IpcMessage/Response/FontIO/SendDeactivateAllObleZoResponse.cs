namespace Quanero.Sharable.Common.IpcMessage.Response.FontIO;

/// <summary>
/// Whether the deactivate-all request reached FontIO; the result itself comes later by gRPC.
/// </summary>
public class SendDeactivateAllObleZoResponse
{
    public SendDeactivateAllObleZoResponse(bool status)
    {
        Status = status;
    }

    public bool Status { get; }
}
