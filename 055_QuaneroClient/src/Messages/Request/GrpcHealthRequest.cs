/*
 * A server-bound message that passes its own class name and an empty string to the
 * SendMessageToServer base constructor.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Request
{
    public class GrpcHealthRequest : SendMessageToServer
    {
        private static readonly string type = nameof(GrpcHealthRequest);
        public GrpcHealthRequest() : base(type, string.Empty)
        {

        }
    }
}
