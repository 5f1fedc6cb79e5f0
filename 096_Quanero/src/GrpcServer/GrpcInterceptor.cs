/*
 * Intercepts unary server calls and hands fire-and-forget requests to an IAsyncCallback before the
 * normal service method runs; other requests pass straight through.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using Quanero.Sharable.Common.Interface;

namespace Quanero.GrpcServer
{
    public class GrpcInterceptor : Interceptor
    {
        private readonly IAsyncCallback asyncCallback;

        public GrpcInterceptor(IAsyncCallback asyncCallback)
        {
            this.asyncCallback = asyncCallback;
        }

        public async override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
        {
            // The check is on the generic argument, and the callback task is not awaited, so the
            // service method goes ahead without waiting for it.
            if (typeof(TRequest) == typeof(global::GrpcServices.FireAndForgetRequest))
            {
                global::GrpcServices.FireAndForgetRequest myRequest = (global::GrpcServices.FireAndForgetRequest)(object)request;
                asyncCallback.ExecuteAsync(myRequest);
            }
            var response = await continuation(request, context);
            return response;
        }
    }
}
