/*
 * Serves the PingPong gRPC Ping call by answering every request with a new Pong that has no fields
 * set.
 */
using System.Threading.Tasks;
using BaseGrpcServices;
using Grpc.Core;
namespace ObleZo.Utilities.GrpcServices
{
    public class PingPongService :PingPong.PingPongBase
    {
        public override Task<Pong> Ping(Empty e, ServerCallContext context)
        {
            // Returns an already-completed task, so the call replies without any asynchronous
            // work.
            return Task.FromResult(new Pong());
        }
    }
}
