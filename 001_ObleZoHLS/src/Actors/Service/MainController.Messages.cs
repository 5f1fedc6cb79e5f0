using System.Collections.Generic;
using Akka.Actor;
using System.Net.Http;
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Client.Messages.Request;
using Quanero.Download.Actor.Messages.Response;
using Quanero.NetworkStatus.Actor.Modal;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.DataModal.AppHelperSerivce;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.Message;
using Quanero.Sync.Messages.Response;
using ObleZo.HLS.Actors.Messages.Service.Request;

namespace ObleZo.HLS.Actors.Service
{
    public partial class MainController
    {
        /// <summary>
        /// Wires every message the controller takes to its handler: the tray requests from the
        /// client module, the states of the login and logout actors, and the replies of the sync,
        /// installed-fonts, download, rest, network and helper actors.
        /// </summary>
        private void HandleMessages()
        {
            ReceiveAsync<InitMainController>(HandleInit);

            // Tray requests (through the client module).
            Receive<LoginRequest>(HandleLoginRequest);
            Receive<LoginStatusRequest>(HandleLoginStatusRequest);
            Receive<RefreshUserDataRequest>(HandleRefreshUserDataRequest);
            ReceiveAsync<LogoutRequest>(HandleLogoutRequest);
            Receive<RefreshAssetListRequest>(HandleRefreshListRequest);
            Receive<FontActivationRequest>(HandleFontActivationRequest);
            Receive<FontDeactivationRequest>(HandleFontDeactivationRequest);
            Receive<FontRetrySyncRequest>(HandleFontRetrySyncRequest);
            Receive<FetchPluginStatusRequest>(HandlePluginFetchRequest);
            Receive<UpdatePluginStatusRequestData>(HandlePluginUpdateRequest);
            Receive<RequestLocalAssetList>(HandleRequestAssetLocalList);
            Receive<RequestRefreshLocalAssetList>(HandleRequestRefreshAssetLocalList);
            Receive<RequestMachineId>(HandleUserIdentityRequest);
            Receive<AssetsStatusRequest>(HandleAssetsStatusRequest);
            Receive<RequestHealthStatus>(message => healthSupervisor.Forward(message));
            Receive<RequestNetworkStatus>(message => healthSupervisor.Forward(message));
            Receive<RequestBuildVersion>(HandleBuildVersionRequest);
            // The export is the local asset list, sent with the defaults the client module gives a
            // local list request.
            Receive<ExportLocalAssetsList>(_ => HandleRequestAssetLocalList(new RequestLocalAssetList(100, 1000)));
            Receive<ForwardMessage<GrpcServices.FireAndForgetRequest>>(HandleThinClientCliResponse);

            // States of the login and logout actors.
            ReceiveAsync<KeyValuePair<string, IData>>(UpdateCurrentLoginStateAsync);

            // Replies and events from the other modules.
            Receive<ResponseAssetDownload>(HandleDownloadResponse);
            Receive<SendSyncErrorMessageToClient>(HandleSendSyncErrorMessageToClient);
            Receive<ResponseAssetSyncStart>(HandleResponseAssetSyncStart);
            Receive<ResponseAssetSyncFinish>(HandleReponseAssetSyncFinish);
            Receive<ResponseAssetsState>(HandleResponseAssetState);
            Receive<ResponseLocalAssetSyncStart>(HandleResponseRefreshAssetLocalListSyncStart);
            Receive<ResponseLocalAssetList>(HandleResponseAssetLocalList);
            Receive<ResponseLocalAssetSyncFinish>(HandleResponseRefreshLocalAsset);
            ReceiveAsync<ForwardMessage<HttpResponseWrapper<HttpContent>>>(HandleHttpResponseMessage);
            Receive<ForwardMessage<AppHelperProcessRequest>>(HandleAppHelperServiceMessage);
            Receive<ForwardMessage<NetworkChanged>>(HandleNetworkChangedEvent);
        }
    }
}
