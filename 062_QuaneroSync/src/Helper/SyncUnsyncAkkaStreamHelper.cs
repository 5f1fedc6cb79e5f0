/*
 * Builds the Akka.Streams stages of a font sync and unsync pipeline. A polling source emits
 * batches of ProcessingAssetDetail, taking pending client activation or deactivation requests
 * first and database records second. Flows then fetch metadata and signed download URLs through
 * the GraphQL actor, download files, check PostScript-name conflicts, and either register and
 * unregister fonts or copy and delete files in configured folders. A separate flow sends
 * analytics, and a sink counts the processed fonts. Every stage changes the same asset objects in
 * place, later stages skip any asset whose Error is no longer NO_ERROR, and each state write goes
 * to the database actor and is then pushed to actorToNotify; Init must run before any stage is
 * materialized.
 */
using System.Collections.Immutable;
using Akka.Actor;
using Akka.Streams.Dsl;
using Microsoft.Extensions.Logging;
using Quanero.Download;
using System.IO.Abstractions;
using System.Text.Json;
using Akka;
using Akka.Util;
using Quanero.Download.Actor.Messages.Request;
using Quanero.Download.Actor.Messages.Response;
using Quanero.Download.Enums;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AnalyticsActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.InstalledFont;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.InstalledFonts;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;
using Quanero.Sharable.Common.DataModal.Configurations.Download;
using Quanero.Sharable.Common.DataModal.Configurations.Sync;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.DataModal.Sync;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sharable.Common.Interface;
using Quanero.Sync.Enums;
using Quanero.Sync.Helper.FontRegistrationProcess;
using Quanero.Sync.Interface;
using Quanero.Sync.Model;

namespace Quanero.Sync.Helper;

public class SyncUnsyncAkkaStreamHelper: ISyncUnsyncAkkaStreamHelper
{
    /// <summary>
    /// Null until Init runs. Every database read and write in the stages goes through this actor
    /// with Ask.
    /// </summary>
    private IActorRef dbActorRef;
    private IActorRef graphQlActorRef;
    private IActorRef downloadActorRef;
    private IActorRef fontIOIpcClientActorRef;
    private IActorRef activationDeactivationActorRef;
    /// <summary>
    /// Receives a ResponseAssetStateChange after each successful database write. The
    /// null-conditional Tell means a null value here only turns off those notifications.
    /// </summary>
    private IActorRef actorToNotify;
    private IActorRef analyticsSupervisorActorRef;
    private IActorRef fileIOActor;
    private const int MaxRetryToFetchBlankRecordInSource = 3;
    /// <summary>
    /// Subfolder of appDataPath where downloaded font files are placed. GetPathForFontDownload
    /// creates it before each path lookup.
    /// </summary>
    private const string FontDirectoryName = ".Fonts";
    private readonly ILogger<SyncUnsyncAkkaStreamHelper> logger;
    private readonly IFileSystem fileSystem;
    private readonly SyncConfigOptions syncConfigOptions;
    private readonly DownloaderConfigOptions downloadConfigOptions;
    private readonly IAdobeAnalyticsHelper adobeAnalyticsHelper;
    private readonly IFontRegistrationProcess fontRegistrationProcess;
    private readonly ISyncSetting syncSetting;
    private readonly IFontDownloadPathHelper fontDownloadPathHelper;
    /// <summary>
    /// Empty until Init runs. It is the root for the .Fonts download folder, and globalUserId below
    /// scopes the database query and every analytics event.
    /// </summary>
    private string appDataPath = "";
    private string globalUserId = "";

    /// <summary>
    /// Configuration is read once here, so the stages use the sync and downloader options as they
    /// were at construction. The registration strategy used for activating and deactivating fonts
    /// is also fixed here, for the life of this instance.
    /// </summary>
    public SyncUnsyncAkkaStreamHelper(
        IAppConfigManager appConfigManager,
        ILogger<SyncUnsyncAkkaStreamHelper> logger,
        IFileSystem fileSystem,
        IAdobeAnalyticsHelper adobeAnalyticsHelper,
        IFontActivationDeactivationHelper fontActivationDeactivationHelper,
        IFontRegistrationProcessFactory fontRegistrationProcess,
        ISyncSetting syncSetting,
        IFontDownloadPathHelper fontDownloadPathHelper
    )
    {
        this.logger = logger;
        this.fileSystem = fileSystem;
        this.adobeAnalyticsHelper = adobeAnalyticsHelper;
        this.syncSetting = syncSetting;
        this.fontDownloadPathHelper = fontDownloadPathHelper;
        syncConfigOptions = appConfigManager.GetSyncConfigOptions();
        downloadConfigOptions = appConfigManager.GetDownloaderConfigOptions();
        // The helper's chosen registration method goes to the factory, and the process it creates
        // performs every ActivateFonts and DeactivateFonts call below.
        var fontRegistrationMethod = fontActivationDeactivationHelper.GetFontRegistrationMethodToUse();
        this.fontRegistrationProcess =
            fontRegistrationProcess.Create(fontRegistrationMethod);
    }

    /// <summary>
    /// Stores the actor references and user context that the stage methods read. Those methods call
    /// Ask and Tell on these fields, so Init has to run before any source, flow or sink built here
    /// is materialized.
    /// </summary>
    public void Init(IActorRef dbActorRef, IActorRef graphQlActorRef,
        IActorRef downloadActorRef, IActorRef fontIOIpcClientActorRef,
        IActorRef activationDeactivationActorRef, IActorRef actorToNotify,IActorRef analyticsSupervisorActorRef,
        IActorRef fileIOActor,
        string appDataPath, string globalUserId)
    {
        this.dbActorRef = dbActorRef;
        this.appDataPath = appDataPath;
        this.graphQlActorRef = graphQlActorRef;
        this.downloadActorRef = downloadActorRef;
        this.fontIOIpcClientActorRef = fontIOIpcClientActorRef;
        this.globalUserId = globalUserId;
        this.activationDeactivationActorRef = activationDeactivationActorRef;
        this.actorToNotify = actorToNotify;
        this.analyticsSupervisorActorRef = analyticsSupervisorActorRef;
        this.fileIOActor = fileIOActor;
    }

    /// <summary>
    /// The source keeps an int counter of consecutive empty polls. It ends when the token is
    /// cancelled or when the counter passes 3, as traced in GenerateNextData.
    /// </summary>
    public Source<IEnumerable<ProcessingAssetDetail>, NotUsed> CreateSource(CancellationToken cancellationToken)
    {
        // UnfoldAsync calls GenerateNextData with the current state. It emits the list half of
        // each returned tuple, feeds the int half back as the next state, and completes when the
        // result is None.
        return Akka.Streams.Dsl.Source.UnfoldAsync<int, IEnumerable<ProcessingAssetDetail>>(
            0, async (int msg) => await GenerateNextData(msg, cancellationToken)
        );
    }


    /// <summary>
    /// The event name is captured when the flow is built, so each analytics point in a graph needs
    /// its own flow instance.
    /// </summary>
    public Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        CreateAnalyticFlow(AnalyticsEventName eventName)
    {
        // SendAnalytics sends its events with Tell and returns an already-completed task, so this
        // stage adds no wait for delivery. With parallelism 1, batches leave in the order they
        // arrived.
        return Flow//for simpler approach, currently -- it is return as same as received.
            .Create<IEnumerable<ProcessingAssetDetail>>()
            .SelectAsyncUnordered(1, async (IEnumerable<ProcessingAssetDetail> assetDetails) => 
                await SendAnalytics(assetDetails, eventName));
    }

    /// <summary>
    /// Parallelism 1 means only one batch is in GetRemoteData at a time, so database writes for
    /// consecutive batches do not interleave.
    /// </summary>
    public Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        CreateGetRemoteDataFlow()
    {
        return Flow
            .Create<IEnumerable<ProcessingAssetDetail>>()
            .SelectAsyncUnordered(1, GetRemoteData);
    }

    /// <summary>
    /// Runs one batch at a time. The stage mutates DownloadUrl and Error on each asset that the
    /// download stage reads next.
    /// </summary>
    public Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        CreateGetDownloadSignedUrlFlow()
    {
        return Flow
            .Create<IEnumerable<ProcessingAssetDetail>>()
            .SelectAsyncUnordered(1, GetSignedDownloadUrl);
    }

    /// <summary>
    /// Unlike the other flows, this one breaks batches apart: fonts are downloaded individually and
    /// regrouped afterwards, so the batches leaving it can differ from those that entered.
    /// </summary>
    public Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        CreateRequestFontDownloadFlow(CancellationToken token)
    {
        return
            Flow
                .Create<IEnumerable<ProcessingAssetDetail>>()
                .SelectMany(a => a)
                .SelectAsyncUnordered(syncConfigOptions.SourceCountToBePicked, ( ProcessingAssetDetail x) => RequestFontDownload(x, token))
                .GroupedWithin(syncConfigOptions.MaxCountToBeGrouped,
                    TimeSpan.FromSeconds(syncConfigOptions.TimeToWaitInDownloadStage));
    }

    /// <summary>
    /// The branch is picked when the flow is built. A flow created while IsInstallAllowed is true
    /// always registers fonts through the registration process, and one created otherwise always
    /// copies or deletes files in the configured download folders.
    /// </summary>
    public Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        CreatePostDownloadWorkFlow()
    {
        if (syncSetting.IsInstallAllowed)
        {
            return Flow
                .Create<IEnumerable<ProcessingAssetDetail>>()
                .SelectAsyncUnordered(1, ActivateAndDeactivateFontsAsync);
        }
        return Flow
            .Create<IEnumerable<ProcessingAssetDetail>>()
            .SelectAsyncUnordered(1, PostDownload);
    }

    /// <summary>
    /// Runs one batch at a time. The output list can be longer than the input, because deactivation
    /// entries for older conflicting fonts are appended to it.
    /// </summary>
    public Flow<IEnumerable<ProcessingAssetDetail>, IEnumerable<ProcessingAssetDetail>, NotUsed>
        CreateFontConflictCheckFlow()
    {
        return Flow
            .Create<IEnumerable<ProcessingAssetDetail>>()
            .SelectAsyncUnordered(1, CheckAndHandleConflicts);
    }

    /// <summary>
    /// The materialized task completes with the running total when the stream completes. For
    /// example, batches of 4, 0 and 3 fonts give ProcessedFontsCount 7. Empty batches from idle
    /// polls reach the sink and add nothing.
    /// </summary>
    public Sink<IEnumerable<ProcessingAssetDetail>, Task<SinkDetails>> CreateProcessingAssetSink()
    {
        return Sink
            .Aggregate(new SinkDetails(0),
                (SinkDetails sink,
                    IEnumerable<ProcessingAssetDetail> list) =>
                {
                    // The running total is logged here, and the new SinkDetails below rebuilds the
                    // same sum, which starts from zero in the seed.
                    var processedCount = sink.ProcessedFontsCount + list.Count();
                    logger.LogInformation(
                        "[CreateProcessingAssetSink] ListCount = {ListCount} ProcessedFontsCount = {TotalProcessedFontsCount}",
                        list.Count(), processedCount);
                    return new SinkDetails(
                        sink.ProcessedFontsCount + list.Count());
                });
    }

    /// <summary>
    /// Returns None to stop the source. Otherwise it returns the next state together with a batch
    /// that may be empty, and only an empty poll advances the counter.
    /// </summary>
    private async Task<Option<(int, IEnumerable<ProcessingAssetDetail>)>> GenerateNextData(int msg, CancellationToken cancellationToken)
    {
        logger.LogInformation("GenerateNextData");
        // The counter starts at 0 and rises by one after each empty poll, so the source stops
        // after four consecutive empty polls (states 0 to 3), which take roughly four seconds of
        // delay. Any poll that finds work resets the counter to 0.
        if ( cancellationToken.IsCancellationRequested || msg>3)
        {
            logger.LogInformation(
                "[GenerateNextData] stopping source to generate more data as either cancelled event received or no more data to fetch");
            return Option<(int, IEnumerable<ProcessingAssetDetail>)>.None;
        }


        // Client requests are checked first, so pending activation or deactivation actions always
        // take priority over sync and unsync records from the database.
        var clientRequestToProcess = await GetClientActivationAndDeactivationRequest();
        if (clientRequestToProcess.Any())
        {
            return Option<(int, IEnumerable<ProcessingAssetDetail>)>.Create((0, clientRequestToProcess));
        }

        // Reached only when there are no client requests. A database error also comes back as an
        // empty list and therefore counts as an empty poll.
        var syncUnsyncrequest = await GetSyncUnSyncRequest();
        if (syncUnsyncrequest.Any())
        {
            return Option<(int, IEnumerable<ProcessingAssetDetail>)>.Create((0, syncUnsyncrequest));
        }

        logger.LogInformation("GenerateNextData no record for processing");
        // Waits one second before the empty batch is emitted, which spaces out the repeated polls
        // when there is no work.
        await Task.Delay(1000);
        // An empty list still goes downstream. Every stage returns its input early or does no work
        // when the batch is empty, and the sink adds zero.
        return Option<(int, IEnumerable<ProcessingAssetDetail>)>.Create((msg + 1,
            new List<ProcessingAssetDetail>()));
    }

    /// <summary>
    /// Fills font metadata for sync or activate assets that the sync setting says need a refetch.
    /// It records progress and failures in the database and returns the same enumerable with its
    /// assets changed in place.
    /// </summary>
    private async Task<IEnumerable<ProcessingAssetDetail>> GetRemoteData(
        IEnumerable<ProcessingAssetDetail> enumerable
    )
    {
        // This Where is deferred and runs again on each of the Any, Select and foreach calls
        // below, so the filter is evaluated several times per batch.
        var actualDataNeedToBeProcessed = enumerable.Where(x =>
            SyncUnSyncHelper.IsSyncOrActiveProcessingFor(x.ProcessingFor) && syncSetting.IsAssetMetaDataNeedsToBeReFetch(x)
        );

        
        if (!actualDataNeedToBeProcessed.Any())
        {
            logger.LogInformation("[GetRemoteData] no fonts need to fetch remotedata");
            return enumerable;
        }
        
        // Marks the selected assets as FETCHING_METADATA_FROM_SERVER and QUEUED before the GraphQL
        // call, so the notified actor sees the fetch in progress while the request is outstanding.
        var assetDataWithFetchingStatus = actualDataNeedToBeProcessed.Select((asset) =>
            new UpdateAssetData(
                Id: asset.Id,
                ASSET_LOCAL_STATE.FETCHING_METADATA_FROM_SERVER,
                RemoteState: null, JobState: ASSET_JOB_STATE.QUEUED,
                DownloadPath: string.Empty,
                ActivationPath: string.Empty,
                ErrorMessage: string.Empty,
                RetryCount: null
            )
        ).ToList();
        await UpdateAssetStateDataToDB(assetDataWithFetchingStatus);
        

        // All selected ids go to the GraphQL actor in a single request, and the response is looked
        // up by id in the loop below.
        var variationIds = actualDataNeedToBeProcessed.Select((x) => x.Id).ToList();

        var response =
            await
                graphQlActorRef.Ask<VariationsMetaDataResponse>(
                    new GetVariationsMetaData(variationIds));

        var assetDataNeedToUpdate = new List<UpdateAssetData>();
        var assetsMetaDataToUpdate = new List<UpdateAssetMetaData>();

        foreach (var asset in actualDataNeedToBeProcessed)
        {
            // An id missing from the response gives null metadata, which the validity check below
            // treats as a failure.
            var metaData =
                response.MetaData.TryGetValue(asset.Id, out var assetMetaData) ? assetMetaData : null; //it can be null if no data from graphql server
            // The sync setting decides validity. An invalid or missing result sets asset.Error, so
            // the signed URL, download, conflict and post-download stages all pass this asset
            // over.
            var isMetDataFailed = !syncSetting.IsMetaDataValid(metaData);
            if (isMetDataFailed)
            {
                // The incremented count is written to the database with METADATA_FETCH_FAILED and
                // LOCKED. For example, an asset arriving with RetryCount 2 is stored with 3.
                var retryCount = asset.RetryCount + 1;
                asset.Error = ProcessingError.META_DATA_FAILURE;
                asset.ErrorMessage = "Failed To Get Meta Data";
                assetDataNeedToUpdate.Add(
                    new UpdateAssetData(
                        Id: asset.Id,
                        ASSET_LOCAL_STATE.METADATA_FETCH_FAILED,
                        RemoteState: null, JobState: ASSET_JOB_STATE.LOCKED,
                        DownloadPath: "",
                        ActivationPath: "",
                        ErrorMessage: "Failed To Get Meta Data",
                        RetryCount: retryCount
                    )
                );
            }
            else
            {
                // Copies the fetched values onto the in-memory asset. The Md5 set here is sent
                // with the signed URL request and passed to the download as its checksum, and
                // PostScriptName drives the conflict check.
                var updateAssetMetaData = SyncUnSyncHelper.GetAssetMetaData(metaData);
                asset.FontName = metaData.FontMetaData.FontName;
                asset.FamilyId = metaData.FamilyId;
                asset.FamilyName = metaData.FamilyMetaData.FamilyName;
                asset.Md5 = metaData.FontMd5;
                asset.PostScriptName = metaData.FontMetaData.FontPsName;
                assetsMetaDataToUpdate.Add(updateAssetMetaData);
            }
        }
        // Failed assets get a state update, and successful ones get a metadata update. An empty
        // list skips its database call.
        await UpdateAssetStateDataToDB(assetDataNeedToUpdate);
        await UpdateAssetRemoteMetaDataToDB(assetsMetaDataToUpdate);
        return enumerable;
    }

    /// <summary>
    /// Asks the GraphQL actor for signed URLs for sync or activate assets that have no file at
    /// DownloadedPath and no earlier error. It stores each URL on the asset, or an empty string
    /// when none came back, and records the outcome in the database.
    /// </summary>
    private async Task<IEnumerable<ProcessingAssetDetail>> GetSignedDownloadUrl(
        IEnumerable<ProcessingAssetDetail> enumerable
    )
    {
        logger.LogDebug($"[GetSignedDownloadUrl] start processing FontIds = {string.Join(",", enumerable.Select(x => x.Id).ToList())}");
        // A file already present at DownloadedPath means no URL is requested, so such an asset
        // keeps whatever DownloadUrl it already had.
        var actualDataNeedToBeProcessed = enumerable.Where(x =>
            SyncUnSyncHelper.IsSyncOrActiveProcessingFor(x.ProcessingFor)
            && !fileSystem.File.Exists(x.DownloadedPath)
            && x.Error == ProcessingError.NO_ERROR
        ).ToList();
        
        if (!actualDataNeedToBeProcessed.Any())
        {
            logger.LogInformation("[GetSignedDownloadUrl] no fonts need to fetch signed download url");
            return enumerable;
        }
        
        // Marks the selected assets FETCHING_DOWNLOADURL_FROM_SERVER and QUEUED before the request
        // goes out.
        var assetDataWithFetchingStatus = actualDataNeedToBeProcessed.Select((asset) =>
            new UpdateAssetData(
                Id: asset.Id,
                ASSET_LOCAL_STATE.FETCHING_DOWNLOADURL_FROM_SERVER,
                RemoteState: null, JobState:ASSET_JOB_STATE.QUEUED,
                DownloadPath: string.Empty,
                ActivationPath: string.Empty,
                ErrorMessage:string.Empty,
                RetryCount: null
            )
        ).ToList();
        await UpdateAssetStateDataToDB(assetDataWithFetchingStatus);


        var variations = actualDataNeedToBeProcessed.Select((x) =>
            (
                fontId: x.Id,
                md5: x.Md5
            )
        ).ToList();

        var fontDwonloadUrlResponse =
            await
                graphQlActorRef.Ask<DownloadUrlResponse>(
                    new DownloadUrlRequest(variations));

        // A null detail list falls back to an empty map, which makes every asset in the batch fail
        // below. Entries are deduplicated with the comparer first, because ToDictionary throws on
        // a repeated Id.
        var fontIdToDownloadUrlMap =
            fontDwonloadUrlResponse.FontDownloadUrlDetails?
                .Distinct(new FontDownloadUrlDetailEqualityComparer()) // Ensures uniqueness
                .ToDictionary(obj => obj.Id) ?? new Dictionary<string, FontDownloadUrlDetail>();

        var assetDataNeedToUpdate = new List<UpdateAssetData>();

        foreach (var asset in actualDataNeedToBeProcessed)
        {
            // An id missing from the map, or an entry with a null URL, both end up as an empty
            // string, and an empty string is the failure signal.
            var downloadUrl =
                fontIdToDownloadUrlMap.GetValueOrDefault(asset.Id)
                    ?.DownloadUrl ?? string.Empty;
            // On failure the asset gets FETCHING_DOWNLOADURL_FAILED, LOCKED, a retry count one
            // higher and SIGNED_DOWNLOADURL_API_ERROR. On success it gets DOWNLOADING_FROM_SERVER,
            // QUEUED and NO_ERROR, and a null retry count is sent.
            var isFetchFailed = string.IsNullOrEmpty(downloadUrl);
            var localState = isFetchFailed
                ? ASSET_LOCAL_STATE.FETCHING_DOWNLOADURL_FAILED
                : ASSET_LOCAL_STATE.DOWNLOADING_FROM_SERVER;
            var jobState = isFetchFailed
                ? ASSET_JOB_STATE.LOCKED
                : ASSET_JOB_STATE.QUEUED;
            var errorMessage = isFetchFailed
                ? "Failed to fetch signed download url" : string.Empty;
            var retryCount = isFetchFailed
                ? asset.RetryCount + 1
                : (int?)null;
            // The empty string stored on failure makes RequestFontDownload return this asset
            // without doing anything.
            asset.DownloadUrl = downloadUrl;
            asset.Error = isFetchFailed
                ? ProcessingError.SIGNED_DOWNLOADURL_API_ERROR
                : ProcessingError.NO_ERROR;
            asset.ErrorMessage = errorMessage;
            assetDataNeedToUpdate.Add(
                new UpdateAssetData(
                    Id: asset.Id,
                    localState,
                    null,
                    jobState,
                    DownloadPath: "",
                    ActivationPath: "",
                    errorMessage,
                    retryCount
                )
            );
        }

        await UpdateAssetStateDataToDB(assetDataNeedToUpdate);
        // Returns the whole input, including assets that were filtered out, so they still move on
        // to later stages.
        return enumerable;
    }

    /// <summary>
    /// Downloads one asset to a path chosen by the download path helper. It records success or
    /// failure on the asset and in the database, and returns the same object so the next stage can
    /// regroup it.
    /// </summary>
    private async Task<ProcessingAssetDetail> RequestFontDownload(ProcessingAssetDetail processingAsset,
        CancellationToken token)
    {
        // Covers assets whose URL fetch failed. No database write happens here, because their
        // failure state was already stored by the signed URL stage.
        if (string.IsNullOrEmpty(processingAsset.DownloadUrl))
        {
            return processingAsset;
        }

        var downloadPathForFont = await GetPathForFontDownload(processingAsset);


        // This starting value only shows up in the failure log when no download path was resolved.
        // The existing-file branch succeeds without changing it.
        DownloadStatus downloadStatus = DownloadStatus.InvalidChecksum;
        bool isDownloadSuccess ;
        // The cases are checked in order. An empty path fails, a file already at the path counts
        // as a success without downloading, and anything else is downloaded by the download actor.
        if (string.IsNullOrEmpty(downloadPathForFont))
        {
            isDownloadSuccess = false;
        }
        else if (fileSystem.File.Exists(downloadPathForFont))
        {
            isDownloadSuccess = true;
        }
        else
        {
            logger.LogInformation("[RequestFontDownload] start processing FontId for download = {0}",
                processingAsset.Id);
            // The download actor receives the URL, target path, expected Md5, downloader options
            // and cancellation token. Only DownloadStatus.Success counts as a success, so a
            // checksum mismatch or any other status is a failure.
            var downloadResponse =
                await downloadActorRef.Ask<ResponseAssetDownload>(
                    new RequestAssetDownload(processingAsset.DownloadUrl,
                        downloadPathForFont, processingAsset.Md5,
                        downloadConfigOptions, token));
            downloadStatus = downloadResponse.Status;
            isDownloadSuccess = downloadResponse.Status == DownloadStatus.Success;
        }


        // On success the asset gets NO_ERROR, DownloadedPath set to the path,
        // DOWNLOADED_FROM_SERVER and QUEUED. On failure it gets DOWNLOAD_ERROR, an empty
        // DownloadedPath, DOWNLOADING_FAILED, LOCKED and a retry count one higher.
        var errorMessage = isDownloadSuccess ? string.Empty : "Failed to download font";
        processingAsset.Error = isDownloadSuccess
            ? ProcessingError.NO_ERROR
            : ProcessingError.DOWNLOAD_ERROR;
        processingAsset.ErrorMessage = errorMessage;
        processingAsset.DownloadedPath = isDownloadSuccess ? downloadPathForFont : string.Empty;
        var localState = isDownloadSuccess
            ? ASSET_LOCAL_STATE.DOWNLOADED_FROM_SERVER
            : ASSET_LOCAL_STATE.DOWNLOADING_FAILED;
        var jobState = isDownloadSuccess ? ASSET_JOB_STATE.QUEUED : ASSET_JOB_STATE.LOCKED;
        var retryCount = isDownloadSuccess ? (int?)null : processingAsset.RetryCount + 1;
        await UpdateAssetStateDataToDB([
            new UpdateAssetData(Id: processingAsset.Id, localState, null,
                jobState, DownloadPath: processingAsset.DownloadedPath, ActivationPath: "", errorMessage, retryCount)
        ]);
        if (!isDownloadSuccess)
        {
            logger.LogError($"Font download failed for fontId {processingAsset.Id} with status {downloadStatus}");
        }

        return processingAsset;
    }

    /// <summary>
    /// Finds PostScript-name conflicts for error-free sync or activate assets. For each older font
    /// of this application that can be replaced, it appends a DEACTIVATE entry, and it marks assets
    /// that clash with local fonts as LOCAL_FONT_CONFLICT. The returned list is the input plus
    /// those appended entries.
    /// </summary>
    private async Task<IEnumerable<ProcessingAssetDetail>> CheckAndHandleConflicts(
        IEnumerable<ProcessingAssetDetail> assetDetails
    )
    {
        //failing fonts are skipped
        var assetDetailsList = assetDetails.ToList();
        // ToList gives a separate list that the new deactivation entries can be added to. The
        // assets in it are still the same objects as in the input, so the conflict data written
        // onto them is visible to the caller.
        var assetDetailsToBeProcessed = assetDetailsList
            .Where(assetDetail => assetDetail.Error == ProcessingError.NO_ERROR);

        // Only these assets are passed to IdentifyAllConflictsAsync, so assets that already failed
        // or are being deactivated are never checked for conflicts.
        var assetNeedsToBeActivated = assetDetailsToBeProcessed
            .Where(assetDetail => SyncUnSyncHelper.IsSyncOrActiveProcessingFor(assetDetail.ProcessingFor))
            .ToList();

        if (assetNeedsToBeActivated.Any())
        {
            logger.LogInformation("[CheckAndHandleConflicts] Checking conflicts for {Count} fonts to be activated",
                assetNeedsToBeActivated.Count);
            
            // Identify all conflicts (Vallania-to-Vallania and Vallania-to-Local)
            await IdentifyAllConflictsAsync(assetNeedsToBeActivated);
            
            // Handle fonts with conflicts
            var fontsWithConflicts = assetNeedsToBeActivated.Where(a => a.ConflictingFonts.Any()).ToList();
            // Conflict data exists only when IdentifyAllConflictsAsync finished without throwing.
            // After an exception it logs and returns, and assets with nothing assigned pass
            // through unchanged.
            if (fontsWithConflicts.Any())
            {
                logger.LogInformation("[CheckAndHandleConflicts] Found {Count} fonts with conflicts", fontsWithConflicts.Count);
                
                // Split by conflict resolution support
                var fontsWithResolvableConflicts = fontsWithConflicts.Where(a => a.IsConflictResolutionSupported).ToList();
                // An asset counts as resolvable only when every one of its conflicts can be
                // deactivated. A single local conflict puts it in the unresolvable group.
                var fontsWithUnresolvableConflicts = fontsWithConflicts.Where(a => !a.IsConflictResolutionSupported).ToList();
                
                // Create deactivation entries for OLD VALLANIA fonts that need to be replaced
                if (fontsWithResolvableConflicts.Any())
                {
                    // Get old vallania fonts to deactivate
                    var oldObleZoToDeactivate = fontsWithResolvableConflicts
                        .SelectMany(asset => asset.ConflictingFonts
                            .Where(c => c.ConflictType == ConflictType.VallaniaToVallania && c.CanDeactivate))
                        .GroupBy(c => c.FontId) // Avoid duplicates
                        .Select(g => g.First())
                        .ToList();
                    
                    // Old fonts are grouped by FontId, and the first conflict record is kept. Two
                    // new fonts that both conflict with the same old font therefore produce only
                    // one deactivation entry.
                    if (oldObleZoToDeactivate.Any())
                    {
                        // Each entry uses the old font's activation path as both its download and
                        // activation path, with ProcessingFor DEACTIVATE and RetryCount 0. The
                        // replacement font keeps NO_ERROR and is activated in the same batch.
                        logger.LogInformation(
                            "[CheckAndHandleConflicts] Creating deactivation entries for {Count} old Vallania fonts", 
                            oldObleZoToDeactivate.Count);
                        
                        // Create deactivation ProcessingAssetDetail for old fonts
                        var deactivationEntries = oldObleZoToDeactivate
                            .Select(conflict => new ProcessingAssetDetail(
                                id: conflict.FontId,
                                fontName: string.Empty,
                                processingFor: ProcessingForEnum.DEACTIVATE,
                                md5: string.Empty,
                                downloadPath: conflict.Path, // Path to old font file
                                familyId: string.Empty,
                                familyName: string.Empty,
                                activationPath: conflict.Path,
                                retryCount: 0,
                                isPrivateFont: false,
                                postScriptName: conflict.PostScriptName,
                                downloadUrl: string.Empty,
                                fileName: string.Empty,
                                cursor: 0
                            ))
                            .ToList();
                        
                        // Add deactivation entries to the processing list
                        assetDetailsList.AddRange(deactivationEntries);
                    }
                }
                
                // Mark unresolvable conflicts
                foreach (var asset in fontsWithUnresolvableConflicts)
                {
                    // Only the conflicts that cannot be deactivated go into the message. For
                    // example, one local conflict with Source S at path p gives "Local font
                    // conflicts: S:p".
                    var localConflicts = asset.ConflictingFonts.Where(c => !c.CanDeactivate).ToList();
                    // This error keeps the asset out of activation.
                    // ActivateAndDeactivateFontsAsync sends it to DeactivateTheFontsIfAnyAsync
                    // instead, which stores it as ACTIVATION_FAILED without unregistering
                    // anything.
                    asset.Error = ProcessingError.LOCAL_FONT_CONFLICT;
                    asset.ErrorMessage = $"Local font conflicts: {string.Join(", ", localConflicts.Select(c => $"{c.Source}:{c.Path}"))}";
                }
            }
        }
        
        // Assets marked as batch duplicates by IdentifyAllConflictsAsync are still in this list,
        // carrying the error set on them there.
        return assetDetailsList;
    }
    
    /// <summary>
    /// Used when installing is allowed. It splits the batch into fonts to register and fonts to
    /// unregister, and it runs all deactivations before any activation, so an old font appended by
    /// the conflict stage is handled before its replacement with the same PostScript name is
    /// activated.
    /// </summary>
    private async Task<IEnumerable<ProcessingAssetDetail>> ActivateAndDeactivateFontsAsync(
        IEnumerable<ProcessingAssetDetail> assetDetails
    )
    {
        //failing fonts are skipped
        var assetDetailsList = assetDetails.ToList();
        // Any asset with an earlier error is left out of both the activation and the deactivation
        // lists, except for the LOCAL_FONT_CONFLICT assets gathered separately below.
        var assetDetailsToBeProcessed = assetDetailsList
            .Where(assetDetail => assetDetail.Error == ProcessingError.NO_ERROR);

        var fontsMarkedForActivation = assetDetailsToBeProcessed
            .Where(assetDetail => SyncUnSyncHelper.IsSyncOrActiveProcessingFor(assetDetail.ProcessingFor)).ToList();
        var fontsMarkedForDeactivation = assetDetailsToBeProcessed
            .Where(assetDetail => SyncUnSyncHelper.IsUnSyncOrDeActiveProcessingFor(assetDetail.ProcessingFor)).ToList();
        
        // These are taken from the full list because their error keeps them out of the NO_ERROR
        // set above. Their count is the "skipped" figure in the log.
        var fontsWithLocalConflicts = assetDetailsList
            .Where(asset => asset.Error == ProcessingError.LOCAL_FONT_CONFLICT).ToList();
        
        // Separate activation from deactivation, and filter out fonts with local conflicts
        var fontsToActivate = fontsMarkedForActivation
            .Where(asset => asset.Error != ProcessingError.LOCAL_FONT_CONFLICT).ToList();
        
        // Combine deactivations: marked for deactivation + fonts with local conflicts
        var fontsToDeactivate =  new List<ProcessingAssetDetail>();
        fontsToDeactivate.AddRange(fontsMarkedForDeactivation);
        // Joining the two lists lets one call handle both cases. DeactivateTheFontsIfAnyAsync
        // separates them again by the LOCAL_FONT_CONFLICT error.
        fontsToDeactivate.AddRange(fontsWithLocalConflicts);
        
        logger.LogInformation(
            "[ActivateAndDeactivateFontsAsync] Activating: {ActivateCount} fonts ({SkippedCount} skipped due to local conflicts), Deactivating: {DeactivateCount} fonts",
            fontsToActivate.Count, fontsWithLocalConflicts.Count, fontsToDeactivate.Count);
        
        // Each call returns at once for an empty list. The list is returned with the assets
        // changed in place by the registration results.
        await DeactivateTheFontsIfAnyAsync(fontsToDeactivate);
        await ActivateTheFontsIfAnyAsync(fontsToActivate);
        return assetDetailsList;
    }

    /// <summary>
    /// Used when installing is not allowed. It copies downloaded files into each configured folder
    /// for sync assets and deletes the recorded copies for unsync assets, returning the batch
    /// unchanged in identity.
    /// </summary>
    private async Task<IEnumerable<ProcessingAssetDetail>> PostDownload(
        IEnumerable<ProcessingAssetDetail> assetDetails
    )
    {
        var assetDetailsToBeProcessed = assetDetails
            .Where(assetDetail => assetDetail.Error == ProcessingError.NO_ERROR);

        // With no error-free assets there is nothing to copy or delete, and no database write is
        // made.
        if (!assetDetailsToBeProcessed.Any()) // no valid font needed to be post processed
        {
            return assetDetails;
        }

        // When no folder is configured the method returns before any database update, so the
        // assets keep the state stored by earlier stages.
        var destinationFolders = GetValidDestinationFolders();
        if (destinationFolders.Length == 0)
        {
            logger.LogWarning("[PostDownload] No valid destination folders configured");
            return assetDetails;
        }

        // A folder that cannot be created is only logged. The copies into it then fail one by one,
        // which shows up in the per-asset results.
        EnsureDestinationFoldersExist(destinationFolders);

        // The two groups are handled in sequence. Every sync copy and its database write finish
        // before any unsync deletion starts.
        var assetsToSync = assetDetailsToBeProcessed
            .Where(asset => SyncUnSyncHelper.IsSyncOrActiveProcessingFor(asset.ProcessingFor))
            .ToList();
        var assetsToUnsync = assetDetailsToBeProcessed
            .Where(asset => SyncUnSyncHelper.IsUnSyncOrDeActiveProcessingFor(asset.ProcessingFor))
            .ToList();

        await ProcessSyncOperations(assetsToSync, destinationFolders);
        await ProcessUnsyncOperations(assetsToUnsync, destinationFolders);

        return assetDetails;
    }

    /// <summary>
    /// The setting is a comma-separated list. Entries are trimmed and blank ones dropped, so " A ,
    /// ,B" gives ["A", "B"], and an empty setting gives no folders.
    /// </summary>
    private string[] GetValidDestinationFolders()
    {
        return syncSetting.DownloadFolder.Split(',')
            .Select(folder => folder.Trim())
            .Where(folder => !string.IsNullOrEmpty(folder))
            .ToArray();
    }

    /// <summary>
    /// Each target is the configured folder joined with ThinClient.DOWNLOAD_FOLDER. The same
    /// subfolder is used by CopyFontToDestinationFolders.
    /// </summary>
    private void EnsureDestinationFoldersExist(string[] destinationFolders)
    {
        foreach (var folder in destinationFolders)
        {
            var completePath = fileSystem.Path.Combine(folder, ThinClient.DOWNLOAD_FOLDER);
            if (!fileSystem.Directory.Exists(completePath))
            {
                try
                {
                    fileSystem.Directory.CreateDirectory(completePath);
                    logger.LogInformation("[PostDownload] Created destination directory: " + completePath);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "[PostDownload] Failed to create destination directory: " + completePath);
                }
            }
        }
    }

    /// <summary>
    /// The boolean from each copy is not used here. The outcome travels on the asset's
    /// ErrorMessage, RetryCount and ActivationPath, which are then written for the whole group.
    /// </summary>
    private async Task ProcessSyncOperations(List<ProcessingAssetDetail> assetsToSync, string[] destinationFolders)
    {
        foreach (var asset in assetsToSync)
        {
            var fileName = Path.GetFileName(asset.DownloadedPath);
            CopyFontToDestinationFolders(asset, fileName, destinationFolders);
        }

        await UpdateAssetStateAfterSyncUnsync(assetsToSync, isSyncOperation: true);
    }

    /// <summary>
    /// Copies the downloaded file into every configured folder, overwriting any existing file. The
    /// flag named hasError becomes true once any copy succeeds, so a true return means at least one
    /// folder received the file.
    /// </summary>
    private bool CopyFontToDestinationFolders(ProcessingAssetDetail asset, string fileName, string[] destinationFolders)
    {
        bool hasError = false;
        IList<string> destinations = new List<string>();
        foreach (var folder in destinationFolders)
        {
            var completeFilePath = fileSystem.Path.Combine(folder, ThinClient.DOWNLOAD_FOLDER, fileName);
            try
            {
                // For example, with folders A and B, a successful copy to A only gives
                // ActivationPath set to A's copy path, NO_ERROR and RetryCount 0. If both copies
                // fail, the asset gets COPY_ERROR, a retry count one higher and an empty
                // ActivationPath.
                fileSystem.File.Copy(asset.DownloadedPath, completeFilePath, overwrite: true);
                destinations.Add(completeFilePath);
                logger.LogInformation("[PostDownload] Successfully copied font " + asset.Id + " to " + completeFilePath);
                hasError = true;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"[PostDownload] Error copying font {asset.Id} from {asset.DownloadedPath} to {completeFilePath}");
            }
        }

        asset.Error = hasError ? ProcessingError.NO_ERROR : ProcessingError.COPY_ERROR;
        asset.ErrorMessage = hasError ? string.Empty : "Failed to copy font to destination folders";
        asset.RetryCount = hasError? 0: asset.RetryCount + 1;
        // The semicolon-joined list of copies that succeeded is what
        // DeleteFontFromDestinationFolders later splits to find the files to remove.
        asset.ActivationPath = string.Join(';', destinations);
        return hasError;
    }

    /// <summary>
    /// Deletion works from each asset's stored ActivationPath, not from the folders passed in. A
    /// copy made to a folder that has since been removed from the setting is still deleted.
    /// </summary>
    private async Task ProcessUnsyncOperations(List<ProcessingAssetDetail> assetsToUnsync, string[] destinationFolders)
    {
        foreach (var asset in assetsToUnsync)
        {
            var fileName = Path.GetFileName(asset.DownloadedPath);
            DeleteFontFromDestinationFolders(asset);
        }

        await UpdateAssetStateAfterSyncUnsync(assetsToUnsync, isSyncOperation: false);
    }

    /// <summary>
    /// Deletes every copy listed in ActivationPath and, for private fonts, the downloaded file as
    /// well. Paths whose deletion threw stay in ActivationPath so they can be tried again, and the
    /// method returns true only when no destination deletion threw.
    /// </summary>
    private bool DeleteFontFromDestinationFolders(ProcessingAssetDetail asset)
    {
        bool hasError = false;
        // An empty ActivationPath splits into one empty string, so the loop still runs once. The
        // existence check skips that empty path, while the private-font deletion below still runs.
        var destinations = asset.ActivationPath?.Split(';').ToList() ?? new List<string>();
        var remainingDestinations = new List<string>();
        bool isFilePrivateFont = false;
        foreach (var completeFilePath in destinations)
        {
            try
            {
                // A destination file that is already missing counts as removed, so repeating the
                // unsync leaves the asset without error.
                if (fileSystem.File.Exists(completeFilePath))
                {
                    fileSystem.File.Delete(completeFilePath);
                    logger.LogInformation("[PostDownload] Successfully deleted font " + asset.Id + " from " + completeFilePath);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "[PostDownload] Error deleting font " + asset.Id + " from " + completeFilePath);
                // Only failed paths are kept. For example, if deleting "p1;p2" fails for p2 alone,
                // ActivationPath becomes "p2", the error is DELETE_ERROR and the retry count goes
                // up by one.
                remainingDestinations.Add(completeFilePath);
                hasError = true;
            }
            
            try
            {
                // The private-font deletion sits inside the loop, so it is attempted once for
                // every destination path.
                if (asset.IsPrivateFont)
                {
                    fileSystem.File.Delete(asset.DownloadedPath);
                    logger.LogInformation("[PostDownload] Successfully deleted private font " + asset.Id + " from " + asset.DownloadedPath);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "[PostDownload] Error deleting font " + asset.Id + " from " + completeFilePath);
                // This flag records a failed private-file deletion, and it keeps DownloadedPath
                // from being cleared below.
                isFilePrivateFont = true;
            }

        }

        asset.Error = hasError ? ProcessingError.DELETE_ERROR : ProcessingError.NO_ERROR;
        asset.ErrorMessage = hasError ? "Failed to delete font from destination folders" : string.Empty;
        asset.RetryCount = hasError ? asset.RetryCount + 1 : 0;
        asset.ActivationPath = string.Join(';', remainingDestinations);
        // DownloadedPath is cleared only for a private font whose file deletion never threw. Other
        // fonts keep their downloaded file and path.
        asset.DownloadedPath = asset.IsPrivateFont && !isFilePrivateFont ? "" : asset.DownloadedPath;
        return !hasError;
    }

    /// <summary>
    /// Writes the result of a copy or delete pass. Each asset gets SYNCED or UNSYNCED and LOCKED,
    /// and any failure shows only through the ErrorMessage and RetryCount carried from the
    /// in-memory asset.
    /// </summary>
    private async Task UpdateAssetStateAfterSyncUnsync(IEnumerable<ProcessingAssetDetail> assetDetails,
        bool isSyncOperation)
    {
        IList<UpdateAssetData> assetsToBeUpdatedInDb = new List<UpdateAssetData>();

        foreach (var asset in assetDetails)
        {
            // The local state depends only on the operation, not on the per-asset error, so a
            // failed copy is still stored as SYNCED, with its error message attached.
            var localState = isSyncOperation ? ASSET_LOCAL_STATE.SYNCED : ASSET_LOCAL_STATE.UNSYNCED;
            assetsToBeUpdatedInDb.Add(new UpdateAssetData(
                Id: asset.Id,
                LocalState: localState,
                RemoteState: null, JobState: ASSET_JOB_STATE.LOCKED,
                DownloadPath: null,
                ActivationPath: asset.ActivationPath,
                ErrorMessage: asset.ErrorMessage,
                RetryCount: asset.RetryCount
            ));
        }

        await UpdateAssetStateDataToDB(assetsToBeUpdatedInDb);
    }

    /// <summary>
    /// Logs one line per asset, then sends per-font and grouped events. Both senders use Tell, so
    /// the unchanged input is returned as a completed task without waiting for delivery.
    /// </summary>
    private Task<IEnumerable<ProcessingAssetDetail>> SendAnalytics(
        IEnumerable<ProcessingAssetDetail> assetDetails,
        AnalyticsEventName eventName
        )
    {
        foreach (var assetDetail in assetDetails)
        {
            logger.LogInformation(
                $"AnalyticEvent: {eventName}, Id: {assetDetail.Id}, Name: {assetDetail.FontName}, ProcessingFor: {assetDetail.ProcessingFor}");
        }

        SendAnalyticsToAdobe(assetDetails, eventName);
        SendAnalyticsToHeap(assetDetails, eventName);
        return Task.FromResult(assetDetails);
    }
    
    /// <summary>
    /// Sends one analytics event per asset. Success is true only for NO_ERROR, and Message is the
    /// error name on failure and null on success.
    /// </summary>
    private void SendAnalyticsToHeap(IEnumerable<ProcessingAssetDetail> processingAssetDetails, AnalyticsEventName eventName)
    {
        if (!processingAssetDetails.Any())
        {
            return;
        }
        foreach (var assetDetail in processingAssetDetails)
        {
            var analyticsProperties = new AnalyticsProperties
            {
                FontId = assetDetail.Id,
                Md5 = assetDetail.Md5,
                FamilyId = assetDetail.FamilyId,
                PostScriptName = assetDetail.PostScriptName,
                ProcessingFor = assetDetail.ProcessingFor.ToString(),
                Success = assetDetail.Error == ProcessingError.NO_ERROR,
                Message = assetDetail.Error == ProcessingError.NO_ERROR ? null : assetDetail.Error.ToString()
            };
            var analyticsEvent = new AnalyticsEvent(globalUserId,eventName,analyticsProperties);
            // Tell is fire-and-forget, so a failure in the analytics supervisor does not reach
            // this stage.
            analyticsSupervisorActorRef.Tell(new AnalyticsEventRequest(analyticsEvent));
        }
    }

    /// <summary>
    /// Sends one event per distinct pair of ProcessingFor and Error, each listing its fonts. For
    /// example, two fonts with P and NO_ERROR plus one with P and DOWNLOAD_ERROR give two events:
    /// one with two fonts and Success "true", and one with one font and Success "false".
    /// </summary>
    private void SendAnalyticsToAdobe(IEnumerable<ProcessingAssetDetail> processingAssetDetails,
        AnalyticsEventName eventName)
    {
        if (processingAssetDetails.Any())
        {
            // The anonymous type keeps the event name, the group key and the font list, so each
            // group becomes one AdobeAnalyticsEvent below.
            var analyticsGroupedByProcessingForAndError = processingAssetDetails
                .GroupBy(n => (processingFor: n.ProcessingFor, error: n.Error)).Select(g =>
                    new
                    {
                        eventName = eventName,
                        processingFor = g.Key.processingFor,
                        error = g.Key.error,
                        fontList = g.Select(x => new FontList
                        {
                            FontID = x.Id,
                            FontFamily = x.FamilyName,
                            PostScriptNames = x.PostScriptName
                        }).ToList()
                    }).ToList();
            if (analyticsGroupedByProcessingForAndError !=null)
            {

                if (analyticsGroupedByProcessingForAndError.Any())
                {
                    foreach (var entry in analyticsGroupedByProcessingForAndError)
                    {
                        // For the Sync event, Message is the error name, or "N/A" when there is no
                        // error. For every other event name Message is an empty string, and
                        // Success is "true" or "false" as text.
                        var eventProperties = new AdobeAnalyticsProperties()
                        {
                            ApiDetails = new ApiDetails()
                            {
                                ProcessingFor = entry.processingFor.ToString(),
                                Message = entry.eventName == AnalyticsEventName.Sync ? entry.error != ProcessingError.NO_ERROR ? entry.error.ToString() : "N/A": string.Empty,
                                Success = entry.error == ProcessingError.NO_ERROR ? "true" : "false"
                            },
                            FontList = entry.fontList,
                            Events = adobeAnalyticsHelper.GetEvents(entry.eventName)
                        };
                        // The event type and the event list both come from the helper, using the
                        // same event name for every group in the call.
                        var eventType = adobeAnalyticsHelper.GetEventType(eventName);
                        var analyticsEvent =
                            new AdobeAnalyticsEvent(globalUserId,eventName,eventType,eventProperties);
                        analyticsSupervisorActorRef.Tell(new AdobeAnalyticsEventRequest(analyticsEvent));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Asks the database actor for up to SourceCountToBePicked records for the current user and
    /// converts them to processing details. An error response is logged and becomes an empty list,
    /// which the source treats as an empty poll.
    /// </summary>
    private async Task<List<ProcessingAssetDetail>> GetSyncUnSyncRequest()
    {
        var processingRecord =
            await dbActorRef.Ask<ResponseProcessingAssets>(new GetRecordForProcessing(
                syncConfigOptions.SourceCountToBePicked,
                true,
                globalUserId));
        logger.LogInformation(
            $"processing record fetched with updated job status = {processingRecord.JobStateUpdate}"
        );
        // Checked before AssetDetails is read, so a failed response never has its asset list
        // touched.
        if (processingRecord.Error != null)
        {
            logger.LogError(processingRecord.Error,
                "[GenerateNextData] error in getting next record with message = " + processingRecord.Error.Message);
            return new List<ProcessingAssetDetail>();
        }

        if (processingRecord.AssetDetails.Any())
        {
            logger.LogInformation(
                $"GenerateNextData output total asset count = {processingRecord.AssetDetails.Count}");
            logger.LogDebug($"[GenerateNextData] Positive case - FontIDs = {string.Join(",", processingRecord.AssetDetails.Select(x => x.Id).ToList())}");
            // The helper turns each database record into a ProcessingAssetDetail, taking the
            // processing action from the record, unlike the client path, which supplies the action
            // explicitly.
            return processingRecord.AssetDetails
                .Select(asset => SyncUnSyncHelper.GetProcessingAssetDetail(asset))
                .ToList();
        }

        return new List<ProcessingAssetDetail>();
    }

    /// <summary>
    /// Takes up to MaxCountToBeGrouped pending client requests, looks up their assets in the
    /// database, and returns detail objects for those not already queued. Each returned asset is
    /// marked QUEUED in the database before the batch leaves.
    /// </summary>
    private async Task<IList<ProcessingAssetDetail>> GetClientActivationAndDeactivationRequest()
    {
        var clientRequestDataForActivationAndDeactivation =
            await activationDeactivationActorRef.Ask<FontOperationResponsetReceivedFromClient>(
                new FontOperationRequestReceivedFromClient(syncConfigOptions.MaxCountToBeGrouped));
        if (!clientRequestDataForActivationAndDeactivation.FontProcessingList.Any())
        {
            return new List<ProcessingAssetDetail>();
        }

        // Keyed by FontId. ToDictionary throws if the same FontId appears twice in one response.
        var fontIdToClientAction = clientRequestDataForActivationAndDeactivation.FontProcessingList
            .ToDictionary(item => item.FontId, item => item.ProcessingFor);
        var data =
            await dbActorRef
                .Ask<ResponseAssetDetailsWithGivenIds>(
                    new FindAssetsWithGivenIds(fontIdToClientAction.Keys.ToList()));

        if (data.Error != null)
        {
            logger.LogError(data.Error,
                "[GenerateNextData] error in getting next record with message = " + data.Error.Message);
            return new List<ProcessingAssetDetail>();
        }

        IList<ProcessingAssetDetail> listToProcess = new List<ProcessingAssetDetail>();
        IList<UpdateAssetData> dataToBeUpdatedInDb = new List<UpdateAssetData>();
        foreach (var request in clientRequestDataForActivationAndDeactivation.FontProcessingList)
        {
            // The loop goes over the original request list, so assets come out in request order.
            // Ids the database did not return are logged and skipped.
            var asset= data.Data.GetValueOrDefault(request.FontId);
            if (asset == null)
            {
                logger.LogError($"[GenerateNextData] FontId {request.FontId} processing for client action {request.ProcessingFor} not found in database");
                continue;
            }

            // An asset already QUEUED is being processed, so a repeated client request for it is
            // dropped rather than started twice. The QUEUED write below is what sets this guard
            // for later polls.
            if (asset.JobState == ASSET_JOB_STATE.QUEUED.ToString())
            {
                continue;
            }
                
            // The client's action overrides the action stored with the asset for this run.
            var assetDetail = SyncUnSyncHelper.GetProcessingAssetDetail(asset, request.ProcessingFor);
            listToProcess.Add(assetDetail);
            // Null download and activation paths and an empty error are sent along with QUEUED and
            // the processing local state the helper derives from the new detail.
            dataToBeUpdatedInDb.Add(new UpdateAssetData(asset.Id,
                SyncUnSyncHelper.GetProcessingLocalState(assetDetail), null,
                ASSET_JOB_STATE.QUEUED, DownloadPath: null, ActivationPath: null, string.Empty, null));
        }

        // The write happens once for the whole batch, after the loop. An empty list makes no
        // database call.
        await UpdateAssetStateDataToDB(dataToBeUpdatedInDb);
        return listToProcess;
    }

    /// <summary>
    /// Builds the final database update from one registration result. The JSON Context carries the
    /// processing action, retry count and paths that were sent with the request.
    /// </summary>
    private UpdateAssetData GetUpdatedAssetData(FontActivationResponseAsset asset)
    {
        // The processing action and retry count are read from the deserialized context, so the
        // result depends on the registration process echoing that context back.
        var context = JsonSerializer.Deserialize<FontActivationDeactivationContext?>(asset.Context);
        var localState = SyncUnSyncHelper.GetLocalState(context,asset.Status);
        var downloadedPath = SyncUnSyncHelper.GetDownloadPath(context);
        var activationPath = SyncUnSyncHelper.GetActivationPath(context,asset.Status,asset.FontPath);
        // A failed result gets "Failed to process for " followed by the action, and a retry count
        // one above the context's. A success gets an empty message and RetryCount 0, and both
        // outcomes are LOCKED.
        var errorMessage = asset.Status ? string.Empty : $"Failed to process for {context.ProcessingFor}";
        var retryCount = asset.Status ? 0 : context.RetryCount + 1;
        var dataToBeUpdatedInDb = new UpdateAssetData(
            Id: asset.FontId,
            localState,
            null,
            JobState: ASSET_JOB_STATE.LOCKED,
            DownloadPath: downloadedPath,
            ActivationPath: activationPath, errorMessage, retryCount
        );
        return dataToBeUpdatedInDb;
    }

    /// <summary>
    /// Turns a registration response into one update per font id. A null response gives an empty
    /// dictionary.
    /// </summary>
    private IDictionary<string, UpdateAssetData> ProcessFontActivationDeactivationSuccessMessage(
        FontActivationResponse fontActivationResponse)
    {
        if (fontActivationResponse == null)
        {
            return new Dictionary<string, UpdateAssetData>();
        }
        var updatedAssetInDatabaseList =
            fontActivationResponse.Assets.Select(GetUpdatedAssetData).ToList();
        // When a font id appears more than once, the last result wins. For example, results fail
        // then succeed for id X keep only the success.
        var updatedAssetInDatabase = updatedAssetInDatabaseList
            .GroupBy(x => x.FontId)
            .Select(g => g.Last()).ToDictionary(g => g.FontId);
        return updatedAssetInDatabase;
    }
    
    /// <summary>
    /// Sets ConflictingFonts and IsConflictResolutionSupported on each asset whose PostScript name
    /// clashes with an already activated font of this application or with a local font. It also
    /// marks same-name duplicates within the batch. Any exception is logged and swallowed, leaving
    /// the assets as far as processing had got.
    /// </summary>
    private async Task IdentifyAllConflictsAsync(IEnumerable<ProcessingAssetDetail> assetsToBeActivated)
    {
        try
        {
            // Copied once so the several passes below all work on the same materialized objects.
            var assetList = assetsToBeActivated.ToList();
            
            // Extract unique PostScript names from assets to be activated
            var psNamesToCheck = assetList
                .Where(asset => !string.IsNullOrEmpty(asset.PostScriptName))
                .Select(asset => asset.PostScriptName)
                .ToHashSet();

            // Assets without a PostScript name are never checked. When none has one, the method
            // returns before any duplicate handling or database query.
            if (!psNamesToCheck.Any())
            {
                logger.LogInformation("[IdentifyAllConflictsAsync] No PostScript names to check for conflicts");
                return;
            }
            
            logger.LogInformation(
                "[IdentifyAllConflictsAsync] Checking {Count} fonts for conflicts with {PsNameCount} unique PostScript names",
                assetList.Count, psNamesToCheck.Count);
            
            // BATCH DEDUPLICATION: Check for multiple fonts with same PS name in current batch
            var fontsGroupedByPsName = assetList
                .Where(asset => !string.IsNullOrEmpty(asset.PostScriptName))
                .GroupBy(asset => asset.PostScriptName)
                .Where(g => g.Count() > 1) // Multiple fonts with same PS name
                .ToList();
            
            // Only names shared by two or more assets in this batch reach here. Single assets go
            // straight to the database checks.
            if (fontsGroupedByPsName.Any())
            {
                logger.LogWarning(
                    "[IdentifyAllConflictsAsync] BATCH DUPLICATES DETECTED: {Count} PostScript names have multiple fonts in same batch",
                    fontsGroupedByPsName.Count);
                
                foreach (var group in fontsGroupedByPsName)
                {
                    var psName = group.Key;
                    // Sorting by Cursor in descending order keeps the highest cursor. For example,
                    // cursors 5 and 9 keep 9 and mark 5. OrderByDescending is stable, so on a tie
                    // the asset that came first in the batch is kept.
                    var fontsInBatch = group.OrderByDescending(f => f.Cursor).ToList();
                    var fontToKeep = fontsInBatch.First(); // Keep font with highest Cursor
                    var fontsToSkip = fontsInBatch.Skip(1).ToList();
                    
                    logger.LogWarning(
                        "[IdentifyAllConflictsAsync] PS Name '{PsName}' has {Count} fonts in batch. Keeping {KeepId} (Cursor: {Cursor}), marking {SkipCount} as duplicates",
                        psName, fontsInBatch.Count, fontToKeep.Id, fontToKeep.Cursor, fontsToSkip.Count);
                    
                    // Mark duplicate fonts to be skipped
                    foreach (var fontToSkip in fontsToSkip)
                    {
                        // The duplicate is written to the database as ACTIVATION_FAILED and
                        // LOCKED, one write per asset. It stays in assetList, so it still gets
                        // conflict data in the loop further down.
                        fontToSkip.Error = ProcessingError.BATCH_DUPLICATE_CONFLICT;
                        fontToSkip.ErrorMessage = $"Duplicate PostScript name '{psName}' in same batch. Only activating font with highest Cursor (ID: {fontToKeep.Id}, Cursor: {fontToKeep.Cursor})";
                        logger.LogWarning(
                            "[IdentifyAllConflictsAsync] Marking font {SkipId} (Cursor: {SkipCursor}) as BATCH_DUPLICATE_CONFLICT for PS name '{PsName}'. Keeping {KeepId} (Cursor: {KeepCursor})",
                            fontToSkip.Id, fontToSkip.Cursor, psName, fontToKeep.Id, fontToKeep.Cursor);
                        
                        // Update database to mark these as failed
                        await UpdateAssetStateDataToDB([
                            new UpdateAssetData(
                                Id: fontToSkip.Id, 
                                ASSET_LOCAL_STATE.ACTIVATION_FAILED,
                                RemoteState: null, JobState: ASSET_JOB_STATE.LOCKED, 
                                DownloadPath: null,
                                ActivationPath: string.Empty, 
                                ErrorMessage: fontToSkip.ErrorMessage, 
                                RetryCount: fontToSkip.RetryCount)
                        ]);
                    }
                }
            }
            
            // Build set of current font IDs being activated
            var currentFontIds = assetList.Select(asset => asset.Id).ToHashSet();

            // Query for Vallania fonts (same source as current)
            var activatedAssetsResponse = await dbActorRef.Ask<ResponseActivatedAssetsByPsNames>(
                new FindActivatedAssetsByPsNames(psNamesToCheck));
            
            // Group activated Vallania assets by PS name
            var vallaniaConflictsByPsName = new Dictionary<string, List<ConflictingFontInfo>>();
            
            // An error response is treated the same as finding nothing, so no conflicts with this
            // application's fonts are reported.
            if (activatedAssetsResponse.Error == null && activatedAssetsResponse.AssetsByPsName.Any())
            {
                logger.LogInformation(
                    "[IdentifyAllConflictsAsync] Found {Count} PS names with activated Vallania fonts",
                    activatedAssetsResponse.AssetsByPsName.Count);
                
                foreach (var kvp in activatedAssetsResponse.AssetsByPsName)
                {
                    var psName = kvp.Key;
                    // Fonts in the current batch are excluded so an asset is never its own
                    // conflict, and so are fonts without an activation path, since nothing of
                    // theirs is registered to remove.
                    var conflictingObleZo = kvp.Value
                        .Where(asset => !currentFontIds.Contains(asset.Id) 
                                        && !string.IsNullOrEmpty(asset.ActivationPath)) // Exclude self
                        .ToList();
                    
                    if (conflictingObleZo.Any())
                    {
                        // Conflicts with this application's own fonts are marked deactivatable.
                        // These are the entries CheckAndHandleConflicts turns into DEACTIVATE
                        // jobs.
                        var conflicts = conflictingObleZo.Select(asset => new ConflictingFontInfo(
                            fontId: asset.Id,
                            postScriptName: psName,
                            ConflictType.VallaniaToVallania,
                            source: "Vallania",
                            path: asset.ActivationPath,
                            canDeactivate: true,
                            reason: string.Empty
                        )).ToList();
                        
                        vallaniaConflictsByPsName[psName] = conflicts;
                        logger.LogInformation(
                            "[IdentifyAllConflictsAsync] PS Name '{PsName}': {Count} old Vallania font(s) found",
                            psName, conflicts.Count);
                    }
                }
            }
            else
            {
                logger.LogInformation("[IdentifyAllConflictsAsync] No old Vallania fonts found with same PostScript names");
            }
            
            // Get ALL local fonts (Adobe, Microsoft, FontBase, Canva, etc.)
            var installedFontsResponse = await dbActorRef.Ask<ResponseFindAllActiveLocalFonts>(
                new FindAllActiveLocalFonts());
            
            // Filter and group local fonts by PS name
            var localConflictsByPsName = new Dictionary<string, List<ConflictingFontInfo>>();
            
            // All active local fonts are fetched and then filtered here to the batch's PostScript
            // names. An error response counts as no local conflicts.
            if (installedFontsResponse.Error == null && installedFontsResponse.Fonts.Any())
            {
                var localFontsGrouped = installedFontsResponse.Fonts
                    .Where(font => !string.IsNullOrEmpty(font.FontPsName) && 
                                   psNamesToCheck.Contains(font.FontPsName))
                    .GroupBy(font => font.FontPsName)
                    .ToDictionary(g => g.Key, g => g.ToList());
                
                logger.LogInformation(
                    "[IdentifyAllConflictsAsync] Found {Count} local fonts matching PostScript names",
                    localFontsGrouped.Count);
                
                foreach (var kvp in localFontsGrouped)
                {
                    var psName = kvp.Key;
                    var localFonts = kvp.Value;
                    
                    // Local fonts are marked as not deactivatable. A single one of these makes the
                    // matching asset unresolvable.
                    var conflicts = localFonts.Select(font => new ConflictingFontInfo(
                        fontId: font.Id.ToString(),
                        postScriptName: psName,
                        ConflictType.VallaniaToLocal,
                        source: font.Source,
                        path: font.FontPath ?? string.Empty,
                        canDeactivate: false,
                        reason: $"Local {font.Source} font cannot be deactivated by application"
                    )).ToList();
                    
                    localConflictsByPsName[psName] = conflicts;
                    logger.LogInformation(
                        "[IdentifyAllConflictsAsync] PS Name '{PsName}': {Count} local system font(s) found (Source: {Sources})",
                        psName, conflicts.Count, 
                        string.Join(", ", localFonts.Select(f => f.Source).Distinct()));
                }
            }
            else
            {
                logger.LogInformation("[IdentifyAllConflictsAsync] No local system fonts found");
            }
            
            // Combine all conflicts and update assets
            int fontsWithConflicts = 0;
            int fontsWithUnsupportedConflicts = 0;
            
            // Vallania conflicts are listed before local ones for each asset. Assets without a
            // PostScript name or without any match keep their existing conflict fields unchanged.
            foreach (var asset in assetList)
            {
                if (string.IsNullOrEmpty(asset.PostScriptName))
                    continue;
                
                var allConflicts = new List<ConflictingFontInfo>();

                // Add Vallania conflicts
                if (vallaniaConflictsByPsName.TryGetValue(asset.PostScriptName, out var vallaniaConflicts))
                {
                    allConflicts.AddRange(vallaniaConflicts);
                }

                // Add local system conflicts
                if (localConflictsByPsName.TryGetValue(asset.PostScriptName, out var localConflicts))
                {
                    allConflicts.AddRange(localConflicts);
                }
                
                // Set conflicting fonts if any found
                if (allConflicts.Any())
                {
                    asset.ConflictingFonts = allConflicts;
                    fontsWithConflicts++;
                    
                    // Determine if all conflicts can be resolved
                    var hasUnsupportedConflict = allConflicts.Any(c => !c.CanDeactivate);
                    // The flag is true only when every collected conflict can be deactivated. For
                    // example, one old font of this application plus one local font gives false.
                    asset.IsConflictResolutionSupported = !hasUnsupportedConflict;
                    
                    if (hasUnsupportedConflict)
                    {
                        fontsWithUnsupportedConflicts++;
                        logger.LogWarning(
                            "[IdentifyAllConflictsAsync] Font {FontId} ({PsName}) has unsupported conflicts: {Conflicts}",
                            asset.Id, asset.PostScriptName, 
                            string.Join(", ", allConflicts.Where(c => !c.CanDeactivate).Select(c => $"{c.Source}:{c.Path}")));
                    }
                    else
                    {
                        logger.LogInformation(
                            "[IdentifyAllConflictsAsync] Font {FontId} ({PsName}) has {Count} resolvable conflict(s)",
                            asset.Id, asset.PostScriptName, allConflicts.Count);
                    }
                }
            }
            
            logger.LogInformation(
                "[IdentifyAllConflictsAsync] SUMMARY: {TotalFonts} fonts checked, {WithConflicts} have conflicts, {Unsupported} have unsupported conflicts",
                assetList.Count, fontsWithConflicts, fontsWithUnsupportedConflicts);
        }
        catch (Exception ex)
        {
            // Nothing is rethrown, so the stream continues. Assets not reached keep their earlier
            // conflict values, and CheckAndHandleConflicts finds nothing for them.
            logger.LogError(ex, "[IdentifyAllConflictsAsync] Error during unified conflict identification");
            // Continue with processing
        }
    }

    /// <summary>
    /// Marks each asset QUEUED with the helper's in-progress activation state, then lets the
    /// registration process activate the batch and stores the updates it returns.
    /// </summary>
    private async Task ActivateTheFontsIfAnyAsync(IEnumerable<ProcessingAssetDetail> assetsToBeActivated)
    {
        if (!assetsToBeActivated.Any()) return;
        
        // Update assets in database as activation in progress ( It is useful to maintain consistency )
        var assetStatusToBeUpdatedInDb = assetsToBeActivated.Select(asset => new UpdateAssetData(
            Id: asset.Id,
            LocalState  : SyncUnSyncHelper.GetProcessingLocalStateForActivation(asset),
            RemoteState: null, JobState : ASSET_JOB_STATE.QUEUED,
            DownloadPath  : null,
            ActivationPath :null,
            ErrorMessage :  string.Empty,
            RetryCount: null
        )).ToList();
        
        // The in-progress write comes before registration, so the database shows these assets as
        // queued while the font IO actor is working.
        await UpdateAssetStateDataToDB(assetStatusToBeUpdatedInDb);
        // The registration process chosen in the constructor does the activation through the font
        // IO client actor. Its returned updates are written as one batch.
        var assetsDataToBeUpdatedInDb = await fontRegistrationProcess.ActivateFonts(assetsToBeActivated, fontIOIpcClientActorRef); 
        await UpdateAssetStateDataToDB(assetsDataToBeUpdatedInDb); 
    }

    /// <summary>
    /// Handles two kinds of entries. LOCAL_FONT_CONFLICT assets are only recorded as failed
    /// activations. Other assets are either recorded as already deactivated when they have no
    /// activation path, or are marked in progress and unregistered by the registration process.
    /// </summary>
    private async Task DeactivateTheFontsIfAnyAsync(IEnumerable<ProcessingAssetDetail> assetsToBeDeactivated)
    {
        if (!assetsToBeDeactivated.Any()) return;
        
        // For assets with local conflicts, mark them without actual deactivation
        var fontsWithLocalConflicts = assetsToBeDeactivated
            .Where(asset => asset.Error == ProcessingError.LOCAL_FONT_CONFLICT)
            .ToList();
        
        var regularFontsToDeactivate = assetsToBeDeactivated
            .Where(asset => asset.Error != ProcessingError.LOCAL_FONT_CONFLICT)
            .ToList();
        
        if (fontsWithLocalConflicts.Any())
        {
            logger.LogInformation(
                "[DeactivateTheFontsIfAnyAsync] Marking {Count} fonts as deactivated due to local conflicts: {FontIds}",
                fontsWithLocalConflicts.Count,
                string.Join(", ", fontsWithLocalConflicts.Select(f => f.Id)));
            
            // Stored as ACTIVATION_FAILED and LOCKED with RetryCount 0 and the download path kept.
            // A missing message falls back to a fixed text about a local font sharing the
            // PostScript name.
            var conflictedAssetsToUpdate = fontsWithLocalConflicts.Select(asset => new UpdateAssetData(
                Id: asset.Id,
                LocalState: ASSET_LOCAL_STATE.ACTIVATION_FAILED,
                RemoteState: null, JobState: ASSET_JOB_STATE.LOCKED,
                DownloadPath: asset.DownloadedPath, // Keep original download path
                ActivationPath: string.Empty, // Not activated due to local conflict
                ErrorMessage: asset.ErrorMessage ?? "Local font with same PostScript name already exists",
                RetryCount: 0
            )).ToList();
            
            await UpdateAssetStateDataToDB(conflictedAssetsToUpdate);
        }
        
        // Only proceed with actual deactivation if there are regular fonts
        if (!regularFontsToDeactivate.Any()) return;
        
        // An empty ActivationPath means nothing is registered. Those assets go straight to the
        // helper's processed deactivation state and LOCKED, without calling the registration
        // process.
        var assetsAlreadyDeactivated = regularFontsToDeactivate
            .Where(asset => string.IsNullOrEmpty(asset.ActivationPath)).ToList();
        var assetsToBeProcessed = regularFontsToDeactivate
            .Where(asset => !string.IsNullOrEmpty(asset.ActivationPath)).ToList();
        
        // Update assets in database as deactivation in progress ( It is useful to maintain consistency )
        var processingAssetsStatusToBeUpdatedInDb = assetsToBeProcessed.Select(asset => new UpdateAssetData(
            Id: asset.Id,
            LocalState:SyncUnSyncHelper.GetProcessingLocalStateForDeactivation(asset),
            RemoteState: null, JobState:ASSET_JOB_STATE.QUEUED,
            DownloadPath:null,
            ActivationPath:null,
            ErrorMessage: string.Empty,
            RetryCount: null
        )).ToList();
        var processedAssetsStatusToBeUpdatedInDb = assetsAlreadyDeactivated.Select(asset => new UpdateAssetData(
            Id: asset.Id,
            LocalState: SyncUnSyncHelper.GetProcessedLocalStateForDeactivation(asset,false),
            RemoteState: null, JobState: ASSET_JOB_STATE.LOCKED,
            DownloadPath: null,ActivationPath:string.Empty,ErrorMessage:string.Empty ,RetryCount:0
        )).ToList();
        // The in-progress and already-processed writes both happen before the registration call.
        // Assets with nothing to unregister are final even if the call below fails.
        await UpdateAssetStateDataToDB(processingAssetsStatusToBeUpdatedInDb);
        await UpdateAssetStateDataToDB(processedAssetsStatusToBeUpdatedInDb);
        // Only assets with an activation path are passed on, together with both the font IO client
        // actor and the file IO actor, and the returned updates are stored.
        var assetsDataToBeUpdatedInDb = await fontRegistrationProcess.DeactivateFonts(assetsToBeProcessed, fontIOIpcClientActorRef, fileIOActor);
        await UpdateAssetStateDataToDB(assetsDataToBeUpdatedInDb);
    }

    /// <summary>
    /// Sends the metadata updates in one request and notifies the watching actor with the returned
    /// asset details. It returns false on a database error without logging, and true for an empty
    /// list without calling the database.
    /// </summary>
    private async Task<bool> UpdateAssetRemoteMetaDataToDB(
        IList<UpdateAssetMetaData> updateAssetDataList
    )
    {
        if (!updateAssetDataList.Any())
        {
            return true;
        }
        var updateAssetsMetaData = new UpdateAssetRemoteMetaData(updateAssetDataList);
        var response = await dbActorRef.Ask<ResponseUpdateAssetMetaData>(updateAssetsMetaData);
        if (response.Error != null)
        {
            return false; //no need to update in the ui
        }
        // The notification carries the details returned by the database actor, not the request, so
        // the watcher sees the stored values.
        actorToNotify?.Tell(new ResponseAssetStateChange(response.AssetDetails));
        return true;
    }
    
    /// <summary>
    /// The single path for asset state writes in this class. An empty list returns true with no
    /// database call, an error is logged and returns false, and a success forwards the updated
    /// details to actorToNotify. Callers here await it without reading the result, so a failed
    /// write does not stop a stage.
    /// </summary>
    private async Task<bool> UpdateAssetStateDataToDB(
        IList<UpdateAssetData> updateAssetDataList
    )
    {
        if (!updateAssetDataList.Any())
        {
            return true;
        }

        var updateAssetsStateData = new UpdateAssetsStateData(updateAssetDataList);
        var response = await dbActorRef.Ask<ResponseUpdateAssetStateData>(updateAssetsStateData);
        
        
        if (response.Error != null)
        {
            logger.LogError(response.Error,"[UpdateErrorAssetToDBByIds] Got exception while updating error asset in db =  " + response.Error.Message);
            return false; //no need to update in the ui
        }
        // No notification is sent after a failed write, so the watcher only hears about states the
        // database accepted.
        actorToNotify?.Tell(new ResponseAssetStateChange(response.AssetDetails));
        return true;
    }

    private async Task<String> GetPathForFontDownload(ProcessingAssetDetail processingAssetDetail)
    {
        // The downloads go to the workspace's font folder, made here on first use (the download
        // refuses a destination whose folder does not exist).
        fileSystem.Directory.CreateDirectory(fileSystem.Path.Combine(appDataPath, FontDirectoryName));
        // The helper chooses the target file path under appDataPath and the .Fonts folder, and may
        // use the download actor to do so. An empty result is treated as a download failure by
        // RequestFontDownload.
        return await fontDownloadPathHelper.GetPathForFontDownloadAsync(processingAssetDetail, downloadActorRef, appDataPath, FontDirectoryName)
            .ConfigureAwait(false);
    }
}
