/*
 * Hosts a gRPC server on Kestrel that serves the ping-pong and fire-and-forget services over a
 * named pipe or a Unix socket. The constructor queues routing, service mapping and gRPC
 * registration on the builder. Start then adds the listening endpoint, builds the host once and
 * starts it. The server is also the interceptor's callback, so fire-and-forget requests are
 * forwarded to whatever handler was registered.
 */
using GrpcServices;
using Quanero.GrpcServer.Interface;
using Quanero.GrpcServer.Service;
using Quanero.GrpcServer.WebBuilderWrapper;
using Quanero.GrpcServices.Service;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.GrpcConfig;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace Quanero.GrpcServer
{
    public class GrpcServer : IGrpcServer, IAsyncCallback
    {
        private readonly IGrpcConnectionOptions serverOptions;
        private Func<global::GrpcServices.FireAndForgetRequest, Task>? GrpcServerMessageReceivedEvent;
        private readonly IWebHostBuilderWrapper webHostBuilderWrapper;
        private readonly IGrpcServerHelper grpcServerHelper;
        private IWebHost? webHost = null;

        public GrpcServer(IGrpcConnectionOptions serverOptions, IWebHostBuilderWrapper webHostBuilderWrapper, IGrpcServerHelper grpcServerHelper)
        {
            this.serverOptions = serverOptions;
            this.webHostBuilderWrapper = webHostBuilderWrapper;
            this.grpcServerHelper = grpcServerHelper;

            // Both steps only queue actions on the builder, and those actions run when Build is
            // called in Start.
            ConfigureWebHostBuilder();
            ConfigureService();
        }

        public virtual async Task Start()
        {
            grpcServerHelper.ConfigureListeningOptions(serverOptions, webHostBuilderWrapper);
            // The host is built on the first Start only and reused afterwards, so dependencies
            // added after that do not reach it.
            webHost = webHost ?? webHostBuilderWrapper.Build();
            await webHost.StartAsync();
        }

        public virtual async Task Stop()
        {
            if (webHost == null)
            {
                return;
            }
            await webHost.StopAsync();
        }

        public void AddSingletonDependency<T>(T obj) where T : class
        {
            // The registration runs at Build, so this must be called before the first Start.
            webHostBuilderWrapper.ConfigureServices(services => { services.AddSingleton(obj); });
        }

        public void RegisterCallbackToReceiveGrpcEvent(Func<FireAndForgetRequest, Task> grpcServerMessageReceivedEvent)
        {
            this.GrpcServerMessageReceivedEvent = grpcServerMessageReceivedEvent;
        }

        private void ConfigureWebHostBuilder()
        {
            webHostBuilderWrapper.Configure(appBuilder =>
            {
                appBuilder.UseRouting();
                appBuilder.UseEndpoints(endPointsRouteBuilder =>
                {
                    endPointsRouteBuilder.MapGrpcService<PingPongService>();
                    endPointsRouteBuilder.MapGrpcService<FireAndForgetService>();
                });
            }).UseKestrel().UseUrls("");
        }

        private void ConfigureService()
        {
            webHostBuilderWrapper.ConfigureServices(services =>
            {
                // Add services to the container.
                services.AddGrpc().AddServiceOptions<FireAndForgetService>(options => { options.Interceptors.Add<GrpcInterceptor>(); });
                // The interceptor is attached only to FireAndForgetService, so ping-pong calls
                // bypass it. Its singleton is built with this server as the callback target.
                services.AddSingleton<GrpcInterceptor>(provider =>
                {
                    return new GrpcInterceptor(this);
                });
            });
        }

        public async Task ExecuteAsync(FireAndForgetRequest request)
        {
            // Only the most recently registered handler is kept, and with none registered the
            // request is ignored.
            if (GrpcServerMessageReceivedEvent != null)
            {
                await GrpcServerMessageReceivedEvent(request);
            }
        }
    }
}
