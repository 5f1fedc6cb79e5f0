using GrpcServices;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.Message;

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor
{
    /// <summary>
    /// Activation request for FontIO; Data is the JSON of an ActivateFontsRequest.
    /// </summary>
    public class FontsActivationRequestToFontIo : SendMessageToServer
    {
        public FontsActivationRequestToFontIo(string data) : base("ActivateFonts", data)
        {
        }
    }

    /// <summary>
    /// Deactivation request for FontIO; Data is the JSON of the fonts to deactivate.
    /// </summary>
    public class FontsDeactivationRequestToFontIo : SendMessageToServer
    {
        public FontsDeactivationRequestToFontIo(string data) : base("DeactivateFonts", data)
        {
        }
    }

    /// <summary>
    /// Asks FontIO to deactivate every font of the product.
    /// </summary>
    public class DeactivateAllQuaneroFontRequest : SendMessageToServer
    {
        public DeactivateAllQuaneroFontRequest(string data) : base("RequestDeactivateAllObleZo", data)
        {
        }
    }
}

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor
{
    /// <summary>
    /// Outcome of a request sent to FontIO: Status false when it could not be sent or FontIO
    /// crashed; Result is FontIO's answer when one came.
    /// </summary>
    public class FontIOMessageResponse
    {
        public FontIOMessageResponse(SendMessageToServer request, bool status, ForwardMessage<FireAndForgetRequest> result)
        {
            Request = request;
            Status = status;
            Result = result;
        }

        public SendMessageToServer Request { get; }
        public bool Status { get; }
        public ForwardMessage<FireAndForgetRequest> Result { get; }
    }
}
