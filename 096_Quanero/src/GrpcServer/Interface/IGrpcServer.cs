/*
 * Contract for starting and stopping the gRPC server, adding singleton services before it is
 * built, and registering a fire-and-forget request handler.
 */
using Microsoft.Extensions.DependencyInjection;
using Quanero.Sharable.GrpcConfig;

namespace Quanero.GrpcServer.Interface
{
    public interface IGrpcServer
    {
        Task Start();
        Task Stop();

       void AddSingletonDependency<T>( T obj) where T : class;

        void RegisterCallbackToReceiveGrpcEvent(Func<global::GrpcServices.FireAndForgetRequest, Task> grpcServerMessageReceivedEvent);
    }
}
