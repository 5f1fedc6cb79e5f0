/*
 * Implements the generated fire-and-forget gRPC service. It logs the request type and replies with
 * an empty response.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace Quanero.GrpcServer.Service
{
    public class FireAndForgetService : global::GrpcServices.FireAndForget.FireAndForgetBase
    {
        private readonly ILogger<FireAndForgetService> logger;

        public FireAndForgetService(ILogger<FireAndForgetService> logger)
        {
            this.logger = logger;
        }

        public override Task<global::GrpcServices.FireAndForgetResponse> FireAndForget(global::GrpcServices.FireAndForgetRequest request, ServerCallContext context)
        {
            // The interceptor has already handed the request to the registered callback, so here
            // it is only logged and acknowledged.
            this.logger.LogInformation($"Recieved Request At Grpc Server With Type: {request.Type}");
            return Task.FromResult<global::GrpcServices.FireAndForgetResponse>(new global::GrpcServices.FireAndForgetResponse());
        }
    }
}
