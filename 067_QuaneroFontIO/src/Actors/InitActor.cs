/*
 * Starts the FontIO service and routes requests that arrive from the gRPC server to the font
 * operation actor. The constructor creates four supervisors through the actor wrapper:
 * single-instance, gRPC server, IPC client and font operation. When Init arrives, OnStart asks
 * whether an instance is already running for this mode and calls StopApplication if so. Otherwise
 * it starts the gRPC server, subscribes itself to five message types and tells the IPC client
 * supervisor that startup finished. Each forwarded request is then dispatched by its type name,
 * deserialized from JSON into a typed request and told to the font operation supervisor.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using GrpcServices;
using Microsoft.Extensions.Hosting;
using ObleZo.Actor.Core;
using ObleZo.Actor.Core.Messages.SingleInstanceManager;
using ObleZo.Utilities.Enums;
using Quanero.Client.Messages.Response;
using Quanero.FontIO.Interface;
using Quanero.FontIO.Messages;
using Quanero.Grpc.Actor;
using Quanero.Grpc.Actor.Messages;
using quanero.IpcClientActor;
using Quanero.IpcClient;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.GrpcConfig;
using Quanero.Sharable.WrapperInterfaces;

namespace Quanero.FontIO.Actors
{
    public class InitActor : QuaneroSupervisorInitActor
    {
        /// <summary>
        /// Receives the StartServer ask in OnStart and one SubscribeMessage for each entry in
        /// ServerMessagesToBeListened; it is also registered through WatchCriticalActor.
        /// </summary>
        private readonly IActorRef grpcServerSupervisor;
        private readonly IActorRef ipcClientSupervisor;
        private readonly IActorRef fontOperationSupervisor;
        private readonly IActorRef singleInstanceSupervisor;
        private readonly IFontIOContextProvider fontIOContextProvider;
        private readonly ILoggingAdapter logger = Context.GetLogger();
        private readonly IActionActorWrapper actionActorWrapper;

        /// <summary>
        /// Timeout for the Ask in OnStart; if no ResponseInstanceCheck arrives within one minute,
        /// Akka's Ask faults and the await throws out of OnStart.
        /// </summary>
        private readonly TimeSpan WAIT_TIME_FOR_SINGLE_INSTANCE_CHECK = TimeSpan.FromMinutes(1);

        /// <summary>
        /// Each name here must match a case in HandleMessageReceivedAtGrpcServer; a subscribed type
        /// with no matching case falls to the default branch and is dropped.
        /// </summary>
        private readonly IList<string> ServerMessagesToBeListened = new List<string>
        {
            "ActivateFonts",
            "DeactivateFonts",
            "FetchInstalledFonts",
            "RequestDeactivateAllObleZo",
            "FetchFontActivationStatus",
        };

        public InitActor(IActionActorWrapper actionActorWrapper, IHostApplicationLifetime applicationLifeTime,
             IFontIOContextProvider fontIOContextProvider, IGrpcConnectionOptionsProvider grpcConnectionOptionsProvider,
            IGrpcChannelFactory grpcChannelFactory) : base(applicationLifeTime)
        {
            this.fontIOContextProvider = fontIOContextProvider;
            this.actionActorWrapper = actionActorWrapper;
            // All supervisors are created in the constructor, so they already exist when the Init
            // handler asks or tells them.
            Props singleInstanceSupervisorProps = ObleZo.Actor.Core.SingleInstanceManager.Supervisor.GetProps(Context.System);
            singleInstanceSupervisor = actionActorWrapper.CreateActor(Context.System, singleInstanceSupervisorProps, "SingleInstanceSupervisor");
            Props grpcServerProps = GrpcSupervisorActor.GetProps(Context.System);
            grpcServerSupervisor = actionActorWrapper.CreateActor(Context.System, grpcServerProps, "GrpcServerSupervisor");
            WatchCriticalActor(grpcServerSupervisor);

            /* Initialize IpcClientActor */
            IGrpcConnectionOptions reactiveIOConnectionOptions = grpcConnectionOptionsProvider.GetHlsOptions();
            // The IPC client is built from the connection options returned by GetHlsOptions and
            // passed to the IPC client supervisor's props.
            Props ipcClientSupervisorProps = IpcClientSupervisor.GetProps(Context.System, new Quanero.IpcClient.IpcClient(grpcChannelFactory, reactiveIOConnectionOptions));
            ipcClientSupervisor = actionActorWrapper.CreateActor(Context.System, ipcClientSupervisorProps, "IPCClientSupervisor");

            /* Initialize Font Operation Actor */
            Props fontOperationSupervisorProps = Quanero.FontIO.Actor.FontOperationSupervisor.GetProps(Context.System, ipcClientSupervisor);
            fontOperationSupervisor = actionActorWrapper.CreateActor(Context.System, fontOperationSupervisorProps, "FontOperationSupervisor");
            // A ForwardMessage carries a type name in MessageType and a request whose Data holds
            // the JSON payload.
            Receive<ForwardMessage<FireAndForgetRequest>>(message => HandleMessageReceivedAtGrpcServer(message));
            // With ReceiveAsync, Akka processes no other message until OnStart's task completes,
            // so forwarded requests wait until startup has finished.
            ReceiveAsync<Init>(OnStart);
        }

        /// <summary>
        /// A malformed JSON payload throws inside the try and is only logged, so the request is
        /// dropped with no reply to the sender.
        /// </summary>
        private void HandleDeactivateFontsMessage(FireAndForgetRequest request)
        {
            logger.Info($"[InitActor:HandleDeactivateFontsMessage] Received DeactivateFonts Message");
            try
            {
                DeactivateFontsRequest? finding = Newtonsoft.Json.JsonConvert
                    .DeserializeObject<DeactivateFontsRequest>(request.Data);
                fontOperationSupervisor.Tell(finding);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"[HandleDeactivateFontsMessage] Error While parsing DeactivateFonts Message");
            }
        }

        /// <summary>
        /// Same pattern as the deactivate handler: deserialize Data, tell the result to the font
        /// operation supervisor, and log any parse exception.
        /// </summary>
        private void HandleActivateFontsMessage(FireAndForgetRequest request)
        {
            logger.Info($"[InitActor:HandleActivateFontsMessage] Received ActivateFonts Message");
            try
            {
                ActivateFontsRequest? finding = Newtonsoft.Json.JsonConvert
                    .DeserializeObject<ActivateFontsRequest>(request.Data);
                fontOperationSupervisor.Tell(finding);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"[HandleActivateFontsMessage] Error While parsing ActivateFonts Message");
            }
        }
        /// <summary>
        /// Forwards the fetch request unchanged in content; the reply path, if any, belongs to the
        /// font operation supervisor, not this actor.
        /// </summary>
        private void HandleFetchInstalledFonts(FireAndForgetRequest request)
        {
            logger.Info($"[InitActor:HandleFetchInstalledFonts] Received fetch installed fonts Message");
            try
            {
                FetchInstalledFontsRequest? finding = Newtonsoft.Json.JsonConvert
                    .DeserializeObject<FetchInstalledFontsRequest>(request.Data);
                fontOperationSupervisor.Tell(finding);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"[InitActor:HandleFetchInstalledFonts] Error while fetch installed fonts message");
            }
        }
        private void HandleFetchFontsActivationStatus(FireAndForgetRequest request)
        {
            logger.Info($"[InitActor:HandleFetchFontsActivationStatus] Received fetch fonts activation status message");
            try
            {
                FetchFontsActivationStatusRequest? finding = Newtonsoft.Json.JsonConvert
                    .DeserializeObject<FetchFontsActivationStatusRequest>(request.Data);
                fontOperationSupervisor.Tell(finding);
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"[InitActor:HandleFetchFontsActivationStatus] Error while fetch fonts activation status message");
            }
        }
        /// <summary>
        /// Deserializes into DeactivateAllObleZoRequest even though the incoming type name is
        /// "RequestDeactivateAllObleZo".
        /// </summary>
        private void HandleDeactivateAllObleZoRequest(FireAndForgetRequest content)
        {
            logger.Info($"[InitActor:HandleDeactivateAllObleZoRequest] Received handle deactivate all vallania fonts.");
            try
            {
                DeactivateAllObleZoRequest request = Newtonsoft.Json.JsonConvert
                    .DeserializeObject<DeactivateAllObleZoRequest>(content.Data);
                fontOperationSupervisor.Tell(request);
            }
            catch (Exception ex)
            {
                logger.Error(ex,
                    $"[InitActor:HandleDeactivateAllObleZoRequest] Error while deactivate all vallania fonts.");
            }
        }
        /// <summary>
        /// Matches on the exact, case-sensitive type string; for example "activatefonts" matches no
        /// case and is ignored without logging.
        /// </summary>
        private void HandleMessageReceivedAtGrpcServer(ForwardMessage<FireAndForgetRequest> message)
        {
            switch (message.MessageType)
            {
                case "ActivateFonts":
                    HandleActivateFontsMessage(message.Content);
                    break;
                case "DeactivateFonts":
                    HandleDeactivateFontsMessage(message.Content);
                    break;
                case "FetchInstalledFonts":
                    HandleFetchInstalledFonts(message.Content);
                    break;
                case "RequestDeactivateAllObleZo":
                    HandleDeactivateAllObleZoRequest(message.Content);
                    break;
                case "FetchFontActivationStatus":
                    HandleFetchFontsActivationStatus(message.Content);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Startup sequence: instance check, then either stop, or start the server, subscribe and
        /// notify the IPC client supervisor, in that order.
        /// </summary>
        private async Task OnStart(Init _)
        {
            // The mode enum is cast to its numeric value, so SERVICE is sent as 1 and UNINSTALLER
            // as 0, together with the server scope.
            RequestInstanceCheck requestMessage = new RequestInstanceCheck(InstanceScope.Server, (byte)fontIOContextProvider.Mode);
            ResponseInstanceCheck singleInstanceCheckResponse = await singleInstanceSupervisor.Ask<ResponseInstanceCheck>(requestMessage, WAIT_TIME_FOR_SINGLE_INSTANCE_CHECK);
            // When another instance is reported, the gRPC server is never started and no
            // subscriptions are made.
            if (singleInstanceCheckResponse.IsRunning)
            {
                logger.Warning("An Instance was already running");
                StopApplication();
            }
            else
            {
                // Awaiting the reply before subscribing means SubscribeMessage is sent only after
                // StartServer has been answered; the returned bool is not checked, and this Ask
                // has no explicit timeout.
                await grpcServerSupervisor.Ask<bool>(new StartServer());
                //Subscribe to required event
                foreach (string message in ServerMessagesToBeListened)
                {
                    // Self is the subscriber, so matching requests come back here as
                    // ForwardMessage and reach HandleMessageReceivedAtGrpcServer.
                    SubscribeMessage subscribeMessage = new SubscribeMessage(message, Self);
                    grpcServerSupervisor.Tell(subscribeMessage);
                }

                /* Send FetchInstalledFontStartResponse message to Client Supervisor */
                ipcClientSupervisor.Tell(new FetchInstalledFontStartResponse(string.Empty));
            }
        }

        public static Props GetProps(ActorSystem system)
        {
            // Props are built through the DI resolver, so the constructor's wrapper, lifetime,
            // context provider, gRPC options provider and channel factory come from the container.
            return DependencyResolver.For(system).Props<InitActor>();
        }
    }
}
