/*
 * Asynchronous handler that takes a gRPC FireAndForgetRequest and returns a Task to await.
 */
using System.Threading.Tasks;
using GrpcServices;

namespace Quanero.Sharable.Common.Interface;

public interface IAsyncCallback
{
    Task ExecuteAsync(FireAndForgetRequest request);
}
