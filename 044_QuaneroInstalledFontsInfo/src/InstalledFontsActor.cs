/*
 * Keeps the database's installed-font records in step with the font IO service and sends them to
 * the parent actor page by page. Until an InitInstalledFontsActor arrives, the actor stashes every
 * other message. Init subscribes it to two message types on the gRPC server actor, replays the
 * stash and switches to Ready. A refresh sends the stored font paths and states to the font IO IPC
 * client. The service's answers come back through the gRPC server as forwarded messages; each page
 * is written to the database, and the parent is told when the last page is done or a step fails.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using GrpcServices;
using Quanero.InstalledFontsInfo.Message;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.InstalledFont;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.InstalledFonts;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.Enums.Assets;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sharable.Common.Message;
using Newtonsoft.Json;

namespace Quanero.InstalledFontsInfo;

/// <summary>
/// The stash interfaces let messages that arrive before init be kept and replayed once the actor is
/// Ready.
/// </summary>
public class InstalledFontsActor : ReceiveActor, IWithUnboundedStash, IWithUnrestrictedStash
{
  private readonly ILoggingAdapter logger = Context.GetLogger();
  private readonly IActorRef fontIOIpcClientActorRef;
  private readonly IActorRef dbActorRef;
  private readonly IActorRef grpcServerActorRef;
  /// <summary>
  /// Akka assigns this when the actor is created, because the class implements a stash interface;
  /// the null! only silences the nullable warning until then.
  /// </summary>
  public IStash Stash { get; set; } = null!;

  /// <summary>
  /// These message-type keys are used both to subscribe on the gRPC server actor and to route
  /// forwarded messages in HandleFontIOMessage, so they must match the types the server sends.
  /// </summary>
  private const string INSTALLED_FONTS_RESPONSE = "InstalledFontsStatusResponse";
  private const string FETCH_INSTALLED_FONT_REQUEST = "FetchInstalledFontCanStartResponse";

  public InstalledFontsActor(IActorRef grpcServerActorRef, IActorRef fontIOIpcClientActorRef, IActorRef dbActorRef)
  {
    this.fontIOIpcClientActorRef = fontIOIpcClientActorRef;
    this.dbActorRef = dbActorRef;
    this.grpcServerActorRef = grpcServerActorRef;
    // Starting in NotInitialised means only the init message is handled until HandleInitMessage
    // runs.
    Become(NotInitialised);
  }

  private void NotInitialised()
  {
    Receive<InitInstalledFontsActor>(HandleInitMessage);
    // Any other message, including list and refresh requests sent early, is stashed rather than
    // dropped.
    ReceiveAny(StashMessage);
  }

  private void Ready()
  {
    // These handlers are ReceiveAsync, so Akka holds later messages until each returned task
    // finishes; a long paged list request therefore delays refreshes and forwarded responses.
    ReceiveAsync<ForwardMessage<FireAndForgetRequest>>(HandleFontIOMessage);
    ReceiveAsync<RefreshAssetLocalList>(HandleRefreshAssetLocalList);
    ReceiveAsync<AssetLocalListRequest>(HandleLocalListRequest);
  }

  // Handlers
  private void HandleInitMessage(InitInstalledFontsActor o)
  {
    SubscribeMessage();

    // UnstashAll puts the stashed messages back at the front of the mailbox. They are handled
    // after this handler returns, when Become(Ready) is already in effect, so they reach the Ready
    // handlers in their original order.
    Stash.UnstashAll();
    Become(Ready);
  }

  private void StashMessage(object o)
  {
    Stash.Stash();
  }

  /// <summary>
  /// Walks the database in pages of request.Size, starting at page 1, sends one
  /// ResponseLocalAssetList per page to the parent and waits request.Delay between pages. With Size
  /// 50 and 120 rows, pages 1, 2 and 3 are sent, and the loop stops when the third reports no next
  /// page. A database error sends a single error list with code 1 and ends the walk.
  /// </summary>
  private async Task HandleLocalListRequest(AssetLocalListRequest request)
  {
    logger.Info("[InstalledFontsActor:HandleLocalListRequest]Test Receive HandleRequestAssetLocalList");

    var nextPageAvailable = true;
    var pageSize = request.Size;
    var pageNumber = 1;
    var totalCount = 0;

    while (nextPageAvailable)
    {
      var response = await dbActorRef.Ask<ResponseFindInstalledFonts>(
        new FindInstalledFonts(pageSize, pageNumber));

      if (response.Error != null)
      {
        logger.Error(response.Error, "[HandleLocalListRequest] Handle local list request failed.");
        var error = new ResponseLocalAssetsError(1, response.Error.Message);
        Context.Parent.Tell(new ResponseLocalAssetList(error));
        return;
      }

      nextPageAvailable = response.IsNextPageAvailable;
      // TotalCount is the database's figure, taken before the Source filter below, so it can be
      // larger than the number of fonts sent.
      totalCount = response.TotalCount;

      // Keeps only fonts whose Source is not LOCAL, compared without regard to case.
      var localFonts = response.List
        .Where(x => !string.Equals(x.Source, FONT_SOURCE.LOCAL.ToString(), StringComparison.OrdinalIgnoreCase))
        .ToList();

      var result = new InstalledFontPaginationResult(localFonts, totalCount, pageNumber, nextPageAvailable);

      var data = new ResponseLocalAssetsData(
        localFonts: result.InstalledFontInfos,
        pageNo: result.PageNo,
        totalCount: result.TotalCount,
        nextPageAvailable: result.IsNextPageAvailable
      );

      Context.Parent.Tell(new ResponseLocalAssetList(data));
      pageNumber++;

      // The delay also runs after the last page, before the handler completes.
      await Task.Delay(request.Delay);
    }
  }



  /// <summary>
  /// The start notice goes out first. The matching finish comes from FetchInstalledFontsInfo if the
  /// send fails, or otherwise later from HandleInstalledFontsResponse.
  /// </summary>
  private async Task HandleRefreshAssetLocalList(RefreshAssetLocalList list)
  {
    logger.Info(
      "[InstalledFontsActor:HandleRefreshAssetLocalList] Received handle refresh asset local list fonts request");
    Context.Parent.Tell(new ResponseLocalAssetSyncStart());
    await FetchInstalledFontsInfo();
  }

  /// <summary>
  /// Sends the font IO service the path and state of every stored font, so that it can report what
  /// was added or deleted. A successful status only means the request was delivered; the results
  /// arrive later as forwarded InstalledFontsStatusResponse messages, so nothing is sent to the
  /// parent on success.
  /// </summary>
  private async Task FetchInstalledFontsInfo()
  {
    logger.Info("[InstalledFontsActor:FetchInstalledFontsInfo] Sending fetch installed fonts request");

    var existingFonts = await dbActorRef.Ask<ResponseFindAllInstalledFonts>(new FindAllInstalledFonts())!;
    // ToHashSet drops any entries that ExistingFontsItem's equality treats as duplicates.
    var existingFontsItem = existingFonts.Fonts.Select(x => MapInstalledFontInfosToExistingFontsItem(x)).ToHashSet();

    var fetchInstalledFontsRequest = new FetchInstalledFontsRequest(existingFontsItem.ToList());
    var sendMessageToServerToFetchInstalledFonts = new SendMessageToServer("FetchInstalledFonts",
      JsonHelper.Serialize(fetchInstalledFontsRequest));
    var response =
      await fontIOIpcClientActorRef.Ask<SendMessageToServerResponse>(sendMessageToServerToFetchInstalledFonts)!;

    logger.Info(
      $"[InstalledFontsActor:FetchInstalledFontsInfo] Send fetch installed fonts response {(response.Status ? "successful" : "failed")}.");

    if (!response.Status)
    {
      Context.Parent.Tell(new ResponseLocalAssetSyncFinish(false));
    }
  }

  /// <summary>
  /// Applies one page of the service's result to the database: new or changed fonts are upserted
  /// first, then removed paths are deleted. The parent gets ResponseLocalAssetSyncFinish(true) only
  /// after the page that reports no next page; earlier pages send nothing on success.
  /// </summary>
  private async Task HandleInstalledFontsResponse(ForwardMessage<FireAndForgetRequest> message)
  {
    // This stays false until the payload is parsed, so a null or unparsable payload ends the sync
    // with a failure notice.
    var isNextPageAvailable = false;

    logger.Info("[InstalledFontsActor:HandleInstalledFontsResponse] Processing installed fonts response message.");

    try
    {
      var installedFontsResponse = message?.Content?.Data != null
        ? JsonConvert.DeserializeObject<FetchInstalledFontsInfoResponse>(message.Content.Data)
        : null;

      if (installedFontsResponse == null)
      {
        HandleErrorInstalledFontsResponse(isNextPageAvailable,
          "[InstalledFontsActor:HandleInstalledFontsResponse] not able to Deserialize data = " + message?.Content?.Data);
        return;
      }

      isNextPageAvailable = installedFontsResponse.NextPageAvailable;

      if (installedFontsResponse.NewAddedFonts.Any())
      {
        var newInstalledFontInfos = installedFontsResponse.NewAddedFonts
          .Select(o => MapInstalledFontsResponseItemToInstalledFontInfos(o))
          .ToList();

        var combineNewAndNeedUpdate = new List<InstalledFontInfos>();
        var getFontsByIds = await dbActorRef.Ask<ResponseFindInstalledFontsByIds>(
          new FindInstalledFontsByIds(idList: newInstalledFontInfos.Select(x => x.Id).ToList()));

        foreach (var fontInfo in newInstalledFontInfos)
        {
          // For a font id already in the database, the stored record is kept, including its Tag
          // and VisualProperty, and only the incoming State replaces its state. Unknown ids are
          // upserted as mapped, with an empty Tag and VisualProperty.
          var updateItem = getFontsByIds.Data.Where(x => x.Key == fontInfo.Id).Select(x => x.Value).FirstOrDefault();
          if (updateItem != null && !string.IsNullOrEmpty(updateItem.Id))
          {
            combineNewAndNeedUpdate.Add(new InstalledFontInfos(updateItem.Id, updateItem.FontPsName,
              updateItem.FontName, updateItem.FamilyName, updateItem.FamilyId,
              updateItem.Source, updateItem.Languages, updateItem.FontFormat,
              updateItem.FontWeight, updateItem.FontWidth, updateItem.FontStyle, updateItem.FontPath,
              updateItem.FontMd5, updateItem.StyleIndex, updateItem.Tag, updateItem.VisualProperty, fontInfo.State));
          }
          else
            combineNewAndNeedUpdate.Add(fontInfo);
        }

        var updateInstalledFontInfo = await dbActorRef.Ask<ResponseUpsertInstalledFonts>(
          new UpsertInstalledFonts(combineNewAndNeedUpdate));

        if (updateInstalledFontInfo.Error != null)
        {
          HandleErrorInstalledFontsResponse(isNextPageAvailable,
            "[InstalledFontsActor:HandleInstalledFontsResponse] not able to update installed fonts in db.",
            updateInstalledFontInfo.Error);
          // Returning here skips the delete step for this page.
          return;
        }
      }

      if (installedFontsResponse.DeletedFontPaths.Any())
      {
        var deleteResponse = await dbActorRef.Ask<ResponseDeleteInstalledFontsByPaths>(
          new DeleteInstalledFontsByPaths(installedFontsResponse.DeletedFontPaths.ToList()));

        if (deleteResponse.Error != null)
        {
          HandleErrorInstalledFontsResponse(isNextPageAvailable,
            "[InstalledFontsActor:HandleInstalledFontsResponse] not able to delete fonts.",
            deleteResponse.Error);
          return;
        }
      }
    }
    catch (Exception ex)
    {
      // If the exception comes after NextPageAvailable was read as true, no finish message is sent
      // for this page.
      HandleErrorInstalledFontsResponse(isNextPageAvailable,
        "[InstalledFontsActor:HandleInstalledFontsResponse] not able to Deserialize data.", ex);
      return;
    }

    logger.Info("[InstalledFontsActor:HandleInstalledFontsResponse] Process installed fonts response message completed.");

    if (!isNextPageAvailable)
    {
      Context.Parent.Tell(new ResponseLocalAssetSyncFinish(true));
    }
  }

  #region Private Method

  private async Task HandleFontIOMessage(ForwardMessage<FireAndForgetRequest> message)
  {
    switch (message.MessageType)
    {
      // Forwarded messages of any other type are ignored.
      case INSTALLED_FONTS_RESPONSE:
        await HandleInstalledFontsResponse(message);
        break;
    }
  }

  private void SubscribeMessage()
  {
    grpcServerActorRef.Tell(new SubscribeMessage(INSTALLED_FONTS_RESPONSE, Self));
    grpcServerActorRef.Tell(new SubscribeMessage(FETCH_INSTALLED_FONT_REQUEST, Self));
  }

  private void UnSubscribeMessage()
  {
    grpcServerActorRef.Tell(new UnSubscribeMessage(INSTALLED_FONTS_RESPONSE, Self));
    grpcServerActorRef.Tell(new UnSubscribeMessage(FETCH_INSTALLED_FONT_REQUEST, Self));
  }

  /// <summary>
  /// Logs the failure and reports a failed sync only when no further page is expected, so an error
  /// partway through the sequence is logged without ending the sync for the parent.
  /// </summary>
  private void HandleErrorInstalledFontsResponse(bool isNextPageAvailable, string message,
    Exception? exception = null)
  {
    if (exception != null)
    {
      logger.Error(exception, message);
    }
    else
    {
      logger.Error(message);
    }

    if (!isNextPageAvailable)
    {
      Context.Parent.Tell(new ResponseLocalAssetSyncFinish(false));
    }
  }

  private InstalledFontInfos MapInstalledFontsResponseItemToInstalledFontInfos(
    Quanero.Sharable.Common.DataModal.FontIO.FetchInstalledFontsResponseItem item)
  {
    // Tag and VisualProperty are not part of the service's item, so they start as empty strings.
    return new InstalledFontInfos(
      item.Id,
      item.FontPsName,
      item.FontName,
      item.FamilyName,
      item.FamilyId,
      item.Source,
      item.Languages,
      item.Format,
      item.Weight,
      item.Width,
      item.Style,
      item.Fontpath,
      item.Md5,
      item.StyleIndex,
      string.Empty,
      string.Empty,
      item.State
    );
  }

  private ExistingFontsItem MapInstalledFontInfosToExistingFontsItem(InstalledFontInfos fontInfo)
  {
    return new ExistingFontsItem(fontInfo.FontPath, fontInfo.State);
  }

  #endregion

  protected override void PostStop()
  {
    base.PostStop();
    // Unsubscribes both keys, so the gRPC server actor stops forwarding messages to this stopped
    // actor.
    UnSubscribeMessage();
  }

  /// <summary>
  /// The references are passed in the constructor's order (gRPC server, font IO client, database),
  /// and the resolver hands them to that constructor.
  /// </summary>
  public static Props GetProps(ActorSystem actorSystem, IActorRef grpcServerActorRef, IActorRef fontIOActorRef,
    IActorRef dbActorRef) =>
    DependencyResolver.For(actorSystem).Props<InstalledFontsActor>(grpcServerActorRef, fontIOActorRef, dbActorRef);
}
