/*
 * Bridges the client module between the IPC server, the IPC client, the database actor and one
 * actor that is notified of requests. At first the actor accepts only InitializeClientModule. That
 * message names the actor to notify, subscribes this actor at the IPC server to each listed
 * message type, and switches to the initialised behaviour. After that, requests from the server
 * are routed by type name, and most become typed messages told to the notified actor. Asset list
 * requests instead check the login, read pages from the database and send each page back through
 * the IPC client, and outgoing SendMessageToServer messages are relayed to the IPC client with its
 * reply returned to the sender.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using GrpcServices;
using Quanero.Client.Messages.Request;
using Quanero.Client.Messages.Response;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Authentication;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Authentication;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using LoginStatusRequest = Quanero.Client.Messages.Request.LoginStatusRequest;

namespace Quanero.Client
{
    public class WorkerActor : ReceiveActor
    {
        /// <summary>
        /// Created in a field initializer, which runs during actor construction while Context is
        /// available.
        /// </summary>
        private readonly ILoggingAdapter logger = Context.GetLogger();
        /// <summary>
        /// Receives every ResponseAssetList payload and every relayed SendMessageToServer; each
        /// send is an Ask that waits for a SendMessageToServerResponse.
        /// </summary>
        private readonly IActorRef ipcClientActorRef;
        /// <summary>
        /// Used only during initialisation, to subscribe this actor to the message types listed
        /// below.
        /// </summary>
        private readonly IActorRef ipcServerActorRef;
        /// <summary>
        /// Answers FindAllAuthenticationMessage for the login check and FindAssetList for each page
        /// of assets.
        /// </summary>
        private readonly IActorRef dbActorRef;
        /// <summary>
        /// Comes from dependency injection rather than from GetProps; it parses the asset list and
        /// local asset list requests, which fall back to defaults when it returns null.
        /// </summary>
        private readonly IJsonParser jsonParser;

        /// <summary>
        /// Each name is subscribed at the IPC server during initialisation and must match a case in
        /// HandleMessageReceivedAtGrpcServer with the same spelling and letter case. The switch
        /// compares strings exactly and has no default, so a subscribed type with no case is
        /// dropped. Note the lower-case fetchPluginStatus and updatePluginStatus.
        /// </summary>
        private readonly IList<string> ServerMessagesToBeListened = new List<string>
        {
            "StartLogout",
            "LoginStatusRequest",
            "RefreshUserData",
            "StartLogin",
            "RequestAssetList",
            "ActivateFonts",
            "DeactivateFonts",
            "fetchPluginStatus",
            "updatePluginStatus",
            "RefreshAssetList",
            "RequestRefreshLocalAssetList",
            "RequestLocalAssetList",
            "RequestMachineId",
            "RequestNetworkStatus",
            "RequestAssetsState",
            "RetrySync",
            "RequestHealthStatus",
            "RequestBuildVersion",
            "ExportLocalAssetsList",
            "ThinClientCliResponse",
            "StartLogoutThinClient"
        };

        /// <summary>
        /// The refs are passed by position, so grpcClientActor becomes the IPC client ref and
        /// grpcServerActor becomes the IPC server ref. The constructor's IJsonParser is not among
        /// these arguments; Akka.DependencyInjection resolves it from the service provider.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem,
            IActorRef grpcClientActor,
            IActorRef grpcServerActor,
            IActorRef dbActorRef)
        {
            return DependencyResolver.For(actorSystem).Props<WorkerActor>(grpcClientActor,
                grpcServerActor,
                dbActorRef);
        }

        /// <summary>
        /// Set from InitializeClientModule and null before that. Every handler that reads it is
        /// registered only by Initialised, so it is always set by the time it is used.
        /// </summary>
        private IActorRef actorToNotify;
        
        public WorkerActor(IJsonParser jsonParser,IActorRef ipcClientActorRef,IActorRef ipcServerActorRef, IActorRef dbActorRef)
        {
            this.jsonParser = jsonParser;
            this.ipcClientActorRef = ipcClientActorRef;
            this.ipcServerActorRef = ipcServerActorRef;
            this.dbActorRef = dbActorRef;

            // Until initialisation only InitializeClientModule is handled; any other message sent
            // earlier goes unhandled.
            Become(NotInitialised);
        }

        private void NotInitialised()
        {
            Receive<InitializeClientModule>(this.HandleInitMessage);
        }

        private void Initialised()
        {
            // ReceiveAsync holds later messages until the Ask to the IPC client completes, so
            // relayed sends are processed one at a time.
            ReceiveAsync<SendMessageToServer>(HandleSendMessageToServer);
            // Server requests arrive wrapped in ForwardMessage and are routed by their
            // MessageType.
            Receive<ForwardMessage<FireAndForgetRequest>>(HandleMessageReceivedAtGrpcServer);
        }

        private void HandleInitMessage(InitializeClientModule msg)
        {
            logger.Info("Client Module Initialising");
            
            // Every request handled later in the initialised state is told to this actor.
            this.actorToNotify = msg.ActorToNotifyForMessagesReceivedAtServer;

            // Sends one SubscribeMessage per listed type, each carrying Self, so the IPC server
            // can deliver messages of that type to this actor.
            foreach (var messageType in ServerMessagesToBeListened)
            {
                var subscribeMessageForListener = new SubscribeMessage(messageType, Self);
                ipcServerActorRef.Tell(subscribeMessageForListener);
            }
            
            // Become replaces the NotInitialised handlers, so a second InitializeClientModule
            // after this point is unhandled and does not subscribe again.
            Become(Initialised);            

            // The reply goes to whoever sent InitializeClientModule, which need not be the actor
            // to notify.
            Sender.Tell(new InitializeClientModuleResponse());
        }

        private void HandleMessageReceivedAtGrpcServer(ForwardMessage<FireAndForgetRequest> message)
        {
            // Each case calls the handler for its type; a type with no case falls through the
            // switch and is ignored.
            switch (message.MessageType)
            {
                case "StartLogout":

                    HandleLogoutMessage(message.Content);
                    break;
                case "StartLogoutThinClient":

                    HandleLogoutThinClientMessage(message.Content);
                    break;

                case "LoginStatusRequest":

                    HandleLoginStatusRequestMessage();
                    break;

                case "RefreshUserData":

                    HandleRefreshUserDataMessage();
                    break;

                case "StartLogin":

                    HandleStartLoginMessage(message.Content);
                    break;
                case "RequestAssetList":
                    // This synchronous receive does not await the returned task, so the handler's
                    // own try/catch is what logs failures of the paging loop.
                    HandleAssetDetailRequestLoggedAsync(message.Content);
                    break;
                case "ActivateFonts":
                    HandleActivateFontsMessage(message.Content);
                    break;
                case "DeactivateFonts":
                    HandleDeactivateFontsMessage(message.Content);
                    break;

                case "fetchPluginStatus":
                    HandleFetchPluginMessage(message.Content);
                    break;
                case "updatePluginStatus":
                    HandleUpdatePluginMessage(message.Content);
                    break;
                case "RefreshAssetList":
                    HandleRefreshAssetListRequestAsync(message.Content);
                    break;
                case "RequestRefreshLocalAssetList":
                    HandleRefreshAssetLocalList(message.Content);
                    break;
                case "RequestLocalAssetList":
                    HandleRequestLocalList(message.Content);
                    break;
				case "RequestMachineId":
					HandleRequestMachineId(message.Content);
					break;
				case "RequestNetworkStatus":
					HandleNetworkStatusRequest(message.Content);
					break;
                case "RequestAssetsState":
                    HandleRequestAssetsStatus(message.Content);
                    break;
                case "RetrySync":
                    HandleFontRetrySyncRequest(message.Content);
                    break;
                case "RequestHealthStatus":
                    HandleHealthStatusRequest();
                    break;
                case "RequestBuildVersion":
                    HandleBuildVersionRequest();
                    break;
                case "ExportLocalAssetsList":
                    HandleExportLocalAssetsList();
                    break;
                case "ThinClientCliResponse":
                    HandleThinClientCliResponse(message);
                    break;

            }
        }

        private void HandleThinClientCliResponse(ForwardMessage<FireAndForgetRequest> message)
        {
            // Tells the whole envelope unchanged, so the notified actor sees the original
            // MessageType and content; every other case passes on only derived messages.
            actorToNotify.Tell(message);
        }

        /// <summary>
        /// Export, build version and health requests carry no data that is read; each becomes an
        /// empty request message for the notified actor.
        /// </summary>
        private void HandleExportLocalAssetsList()
        {
            actorToNotify.Tell(new ExportLocalAssetsList());
        }

        private void HandleBuildVersionRequest()
        {
            actorToNotify.Tell(new RequestBuildVersion());	
        }

        private void HandleHealthStatusRequest()
        {
            actorToNotify.Tell(new RequestHealthStatus());
        }

        /// <summary>
        /// Asks the database for all authentication records and takes the first one marked active.
        /// </summary>
        private async Task<string> GetLoggedInUserGlobalUserId()
        {
            FindAllAuthenticationResponseMessage authDetail = await dbActorRef.Ask<FindAllAuthenticationResponseMessage>(new FindAllAuthenticationMessage());
            var loggedInUser = authDetail.AuthenticationDetailList?.FirstOrDefault(x => x.IsActive);
            // Null when the list is null or has no active entry, and callers treat that as not
            // logged in.
            return loggedInUser?.GlobalUserId;
        }

        /// <summary>
        /// Logs the error, then sends it as JSON on the ResponseAssetList type with only Error set
        /// and Assets null.
        /// </summary>
        private async Task SendAssetListResponseErrorMessage(string errorCode, string message)
        {
            logger.Error($"Asset request failed due to errorCode = {errorCode} and error message = {message}");
            AssetListResponseData assetListResponseData = new AssetListResponseData(errorCode, message);
            SendMessageToServer msg = new SendMessageToServer("ResponseAssetList", Newtonsoft.Json.JsonConvert.SerializeObject(assetListResponseData));
            // Waits for the IPC client's acknowledgement, so callers that await this method resume
            // only after the error has been handed over.
            await ipcClientActorRef.Ask<SendMessageToServerResponse>(msg);
        }

        /// <summary>
        /// Returns false after it has already sent the client a response, in two cases. A null
        /// reply, or one with Error set, produces a DB_ERROR error. An empty List produces an empty
        /// Assets with totalCount 0, pageNo 0 and no next page. The caller stops paging on false,
        /// so a page is sent only when this returns true.
        /// </summary>
        private async Task<bool> SendProperMessageToClientIfAssetIsNotValidAndReturnValidStatus(ResponseAssetList responseAssetList)
        {
            if(responseAssetList == null || responseAssetList.Error != null)
            {
                logger.Error($"Asset request to db failed errro = DB_ERROR and errrr message = Not able to fetch data from db");
                AssetListResponseData assetListResponseData = new AssetListResponseData("DB_ERROR", "Not able to fetch data from db");
                SendMessageToServer msg = new SendMessageToServer("ResponseAssetList", Newtonsoft.Json.JsonConvert.SerializeObject(assetListResponseData));
                await  ipcClientActorRef.Ask<SendMessageToServerResponse>(msg);
                return false;
            }

            if(!responseAssetList.List.Any())
            {
                logger.Info($"data is empty in the db");
                // For example, if page 1 reported a next page but page 2 comes back empty, the
                // client's last message is this empty result with TotalCount 0 instead of a page
                // 2.
                AssetListResponseData assetListResponseData = new AssetListResponseData(new List<AssetDetails>(), 0, 0, false);
                SendMessageToServer msg = new SendMessageToServer("ResponseAssetList", Newtonsoft.Json.JsonConvert.SerializeObject(assetListResponseData));
                await ipcClientActorRef.Ask<SendMessageToServerResponse>(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only that a user is logged in and then leaves the refresh to the notified actor;
        /// an unauthenticated request is answered on the ResponseAssetList type.
        /// </summary>
        private async Task HandleRefreshAssetListRequestAsync(FireAndForgetRequest request)
        {
            logger.Info($"Received request = {request.Type}");
            var globalUserId = await GetLoggedInUserGlobalUserId();
            if (globalUserId == null)
            {
                await SendAssetListResponseErrorMessage("UNAUTHETICATED", "User is not logged in");
                return;
            }

            actorToNotify.Tell(new RefreshAssetListRequest());
        }

        /// <summary>
        /// Wraps the paging loop so that any exception is logged and reported to the client as
        /// DB_ERROR. The inner try/catch stops a failure while sending that report from escaping as
        /// well.
        /// </summary>
        private async Task HandleAssetDetailRequestLoggedAsync(FireAndForgetRequest request)
        {
            try
            {
                await HandleAssetDetailRequestAsync(request);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error while handling asset list request");
                try
                {
                    await SendAssetListResponseErrorMessage("DB_ERROR", "Not able to fetch data from db");
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Error while sending asset list error response");
                }
            }
        }

        /// <summary>
        /// Sends the logged-in user's assets page by page, each as its own ResponseAssetList
        /// message, and stops early if a page fails validation.
        /// </summary>
        private async Task HandleAssetDetailRequestAsync(FireAndForgetRequest request)
        {
            logger.Info($"Received request = {request.Type}");

            // When Data deserializes to null, the default RequestAssetList(100, 1000) supplies
            // Size and Delay.
            var requestAssetList = jsonParser.Deserialize<RequestAssetList>(request.Data) ?? new RequestAssetList(100, 1000);

            var globalUserId = await GetLoggedInUserGlobalUserId();
            if (globalUserId == null)
            {
                await SendAssetListResponseErrorMessage("UNAUTHETICATED", "User is not logged in");
                return;
            }

            // Only Size and Delay are read from the request, and paging always starts at page 1.
            var pageSize = requestAssetList.Size;
            var pageNo = 1;
            bool isNextPageAvailable = false;
            do {
                // Every Ask uses the user id found before the loop, so all pages belong to the
                // same user.
                ResponseAssetList responseAssetList = await dbActorRef.Ask<ResponseAssetList>(new FindAssetList(pageSize, pageNo, globalUserId));
                bool isValidAsset = await SendProperMessageToClientIfAssetIsNotValidAndReturnValidStatus(responseAssetList);
                if (!isValidAsset)
                {
                    return;
                }
                logger.Info($"Asset return to client total count = {responseAssetList.TotalCount} page no = {responseAssetList.PageNo} is next page available = {responseAssetList.IsNextPageAvailable} current count = {responseAssetList.List.Count()}");

                // PageNo in the response comes from the database reply, not from the local
                // counter.
                AssetListResponseData assetListResponse = new AssetListResponseData(responseAssetList.List.ToList(), responseAssetList.TotalCount, responseAssetList.PageNo, responseAssetList.IsNextPageAvailable);
                SendMessageToServer message = new SendMessageToServer("ResponseAssetList", Newtonsoft.Json.JsonConvert.SerializeObject(assetListResponse));
                // Waiting for the acknowledgement before fetching the next page keeps pages in
                // order at the client.
                await ipcClientActorRef.Ask<SendMessageToServerResponse>(message);

                // Trace with Size 100 and a database that reports a next page after pages 1 and 2
                // but not after page 3: pages 1, 2 and 3 are fetched, three responses are sent,
                // and the loop ends after the third.
                pageNo++;
                isNextPageAvailable = responseAssetList.IsNextPageAvailable;
                // The pause also happens after the last page, before the method returns.
                await Task.Delay(requestAssetList.Delay);
            } while (isNextPageAvailable);
        }

        /// <summary>
        /// Data is a JSON array of strings that is passed as is to FontDeactivationRequest; a parse
        /// error is logged and nothing is told.
        /// </summary>
        private void HandleDeactivateFontsMessage(FireAndForgetRequest request)
        {
            logger.Info("Received DeactivateFonts Message");

            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<List< string>>(request.Data);
                
                actorToNotify.Tell(new FontDeactivationRequest(s));
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing logout message");
            }

        }
        /// <summary>
        /// Parses Data the same way as deactivation but builds a FontActivationRequest.
        /// </summary>
        private void HandleActivateFontsMessage(FireAndForgetRequest request)
        {
            logger.Info("Received ActivateFonts Message");

            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<List< string>>(request.Data);
                
                actorToNotify.Tell(new FontActivationRequest(s));
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing logout message");
            }

        }
        
        /// <summary>
        /// Parses the same string list as activation and deactivation, producing a
        /// FontRetrySyncRequest.
        /// </summary>
        private void HandleFontRetrySyncRequest(FireAndForgetRequest request){
            logger.Info("Received RetrySync Message");

            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<List< string>>(request.Data);
                
                actorToNotify.Tell(new FontRetrySyncRequest(s));
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing retry sync message");
            }
        }

        /// <summary>
        /// Deserializes Data into the client module's LogoutRequest and tells it on unchanged; a
        /// parse error is only logged.
        /// </summary>
        private void HandleLogoutMessage(FireAndForgetRequest request)
        {
            logger.Info("Received Logout Message");

            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<Messages.Request.LogoutRequest>(request.Data);

                actorToNotify.Tell(s);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing logout message");
            }

        }
        /// <summary>
        /// Ignores the request content and always sends a LogoutRequest built with "ThinClient".
        /// </summary>
        private void HandleLogoutThinClientMessage(FireAndForgetRequest request)
        {
            logger.Info("Received ThinClient Logout Message");

            try
            {
                var s = new Messages.Request.LogoutRequest("ThinClient");
                actorToNotify.Tell(s);
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing logout message");
            }
        }
        private void HandleLoginStatusRequestMessage()
        {
            logger.Info("Received Login Status Request");
            // Uses the client module's LoginStatusRequest, selected by the using alias at the top
            // of the file.
            var s = new LoginStatusRequest();

            actorToNotify.Tell(s);
        }

        private void HandleRefreshUserDataMessage()
        {
            logger.Info("Received refresh user data message");
            var s = new RefreshUserDataRequest();
            actorToNotify.Tell(s);
        }


        /// <summary>
        /// Deserializes Data into the client module's LoginRequest; on a parse error this is logged
        /// and nothing is told.
        /// </summary>
        private void HandleStartLoginMessage(FireAndForgetRequest request)
        {
            logger.Info("Received login request message");
            
            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<Messages.Request.LoginRequest>(request.Data);

                actorToNotify.Tell(s);
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing login message");
            }
        }

        /// <summary>
        /// Deserializes Data into AssetsStatusRequest and forwards it; parse errors are only
        /// logged.
        /// </summary>
        private void HandleRequestAssetsStatus(FireAndForgetRequest request)
        {
            logger.Info("Received Assets Status Message");
            
            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<Messages.Request.AssetsStatusRequest>(request.Data);

                actorToNotify.Tell(s);
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing assets status message");
            }
            
        }
        /// <summary>
        /// Deserializes Data into RequestRefreshLocalAssetList and forwards it as is; parse errors
        /// are only logged.
        /// </summary>
        private void HandleRefreshAssetLocalList(FireAndForgetRequest request)
        {
            logger.Info("[HandleRefreshAssetLocalList] Received RefreshAssetLocalList request message");
            
            try
            {
                var  s = Newtonsoft.Json.JsonConvert.DeserializeObject<Messages.Request.RequestRefreshLocalAssetList>(request.Data);

                actorToNotify.Tell(s);
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing login message");
            }
        }
        
        /// <summary>
        /// Unlike the Newtonsoft-based handlers, parsing here goes through jsonParser with no
        /// try/catch; a null result falls back to RequestLocalAssetList(100, 1000).
        /// </summary>
        private void HandleRequestLocalList(FireAndForgetRequest request)
        {
            logger.Info("[HandleRequestLocalList] Received RequestLocalAssetList request message");

            var requestLocalAssetList = jsonParser.Deserialize<RequestLocalAssetList>(request.Data) ??
                                       new RequestLocalAssetList(100, 1000);
            
            actorToNotify.Tell(requestLocalAssetList);
        }

		/// <summary>
		/// The request content is not read; machine id and network status requests each become an
		/// empty message for the notified actor.
		/// </summary>
		private void HandleRequestMachineId(FireAndForgetRequest s)
		{

			logger.Info("Received RequestMachineId Message");

			var x = new RequestMachineId();

			actorToNotify.Tell(x);
		}

		private void HandleNetworkStatusRequest(FireAndForgetRequest s)
		{

			logger.Info("Received RequestPubnubNetworkStatus Message");

			var x = new RequestNetworkStatus();

			actorToNotify.Tell(x);
		}

        /// <summary>
        /// Relays the outgoing message to the IPC client and passes its reply back to the actor
        /// that sent msg.
        /// </summary>
        private async Task HandleSendMessageToServer(SendMessageToServer msg)
        {
            var response = await ipcClientActorRef.Ask<SendMessageToServerResponse>(msg);
            Sender.Tell(response);
        }

        /// <summary>
        /// The parsed object's data entries each carry a HostId and PluginId, which are copied in
        /// order into a PluginInfo array. A null data member makes Select throw inside the try, so
        /// the error is only logged.
        /// </summary>
        private void HandleFetchPluginMessage(FireAndForgetRequest request)
        {
            logger.Info("Received plugin fetch request message");
            try
            {
               var requesData = Newtonsoft.Json.JsonConvert.DeserializeObject<FetchPluginStatusRequestData>(request.Data) ;
                
               var  s = new FetchPluginStatusRequest(
                   requesData.data.Select(info => new PluginInfo(info.HostId, info.PluginId)).ToArray());

                actorToNotify.Tell(s);
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing plugin message");
            }
        }

        /// <summary>
        /// Tells only the Data property of the deserialized UpdatePluginStatusRequest, not the
        /// wrapper object.
        /// </summary>
        private void HandleUpdatePluginMessage(FireAndForgetRequest request)
        {
            logger.Info("Received plugin update request message");
            try
            {
                var s = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdatePluginStatusRequest>(request.Data);
                var requestData = s.Data ;
                actorToNotify.Tell(requestData);
                
            }
            catch (Exception e)
            {
                logger.Error(e, "Error While parsing plugin message");

            }
        }

    }
}
