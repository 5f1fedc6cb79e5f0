/*
 * Implements the ping-pong gRPC service, where each Ping returns a new empty Pong without reading
 * the request.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace Quanero.GrpcServices.Service
{
    public class PingPongService : BaseGrpcServices.PingPong.PingPongBase
    {
        private readonly ILogger<PingPongService> logger;
        public PingPongService(ILogger<PingPongService> logger)
        {
            this.logger = logger;

        }

        /// <summary>
        /// Not covered by the interceptor, since it is registered only for the fire-and-forget
        /// service.
        /// </summary>
        public override Task<BaseGrpcServices.Pong> Ping(BaseGrpcServices.Empty x, ServerCallContext context)
        {
            return Task.FromResult<BaseGrpcServices.Pong>(new BaseGrpcServices.Pong());
        }
    }
}
