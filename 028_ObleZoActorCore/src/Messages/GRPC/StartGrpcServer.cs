namespace ObleZo.Actor.Core.Messages.GRPC
{
    /// <summary>
    /// Starts GRPC server to serve the request
    /// </summary>
    public class StartGrpcServer
    {
    }
}
