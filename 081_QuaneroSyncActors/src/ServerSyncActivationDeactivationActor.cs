/*
 * Turns the user's pending synced-asset changes into font activation and deactivation requests,
 * driven by the repository's AssetsChanged event and by one run at start-up. Each event sends at
 * most one self-notification until it is handled. The handler then loops: it fetches a page of
 * assets that still need processing, sends the synced ones to the font sync supervisor as
 * activations and the rest as deactivations, and marks the whole page processed. The loop ends
 * when a fetch comes back empty or any step fails.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

public class ServerSyncActivationDeactivationActor : ReceiveActor
{
    private readonly IUserSyncedAssetsRepository _userSyncedAssetsRepository;
    private readonly ISyncContext _syncContext;
    private readonly IActorRef _crudDbActorRef;
    private readonly IActorRef _fontSyncSupervisorRef;
    /// <summary>
    /// Kept so the event handler can send to this actor, since it may run outside the actor's
    /// message processing, where Self is not available.
    /// </summary>
    private readonly IActorRef _self;
    private readonly int _batchSize;
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    /// <summary>
    /// True while a notification is waiting in the mailbox, so a burst of repository events adds
    /// only one message.
    /// </summary>
    private bool _hasQueuedRequest;

    public ServerSyncActivationDeactivationActor(
        IUserSyncedAssetsRepository userSyncedAssetsRepository,
        ISyncContext syncContext,
        IOptions<SyncConfig> fontRegistrationFlowConfig,
        IActorDependencyResolver actorDependencyResolver)
    {
        _userSyncedAssetsRepository = userSyncedAssetsRepository;
        _syncContext = syncContext;
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDb);
        _fontSyncSupervisorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.FontSyncSupervisor);
        // Clamped so a zero or negative setting still asks for pages of one asset. For example, a
        // BatchSize of 0 becomes 1.
        _batchSize = Math.Max(1, fontRegistrationFlowConfig.Value.BatchSize);
        _self = Self;

        ReceiveAsync<AssetsChangedNotification>(_ => HandleAssetsChanged());
    }

    protected override void PreStart()
    {
        _userSyncedAssetsRepository.AssetsChanged += OnAssetsChanged;
        base.PreStart();
        // The flag is set before the first run is queued, so an event raised before that run
        // starts does not add a second message.
        _hasQueuedRequest = true;
        Self.Tell(AssetsChangedNotification.Instance);
    }

    protected override void PostStop()
    {
        // Unsubscribing keeps the repository from holding a handler that sends to a stopped actor.
        _userSyncedAssetsRepository.AssetsChanged -= OnAssetsChanged;
        base.PostStop();
    }

    private void OnAssetsChanged(object? sender, EventArgs e)
    {
        if (_hasQueuedRequest)
        {
            return;
        }

        _hasQueuedRequest = true;
        _self.Tell(AssetsChangedNotification.Instance);
    }

    private async Task HandleAssetsChanged()
    {
        try
        {
            // Cleared before fetching, so a change raised during processing queues a fresh run
            // instead of being lost.
            _hasQueuedRequest = false;

            // Always asks for page 1, because each processed page is marked and should no longer
            // be returned. A page that fails stays unmarked and comes back on the next run.
            while (true)
            {
                var assets = await FetchAssetsAsync();
                if (assets.Count == 0)
                {
                    break;
                }

                await ProcessAssetsAsync(assets);
            }
        }
        catch (Exception exception)
        {
            // The error is only logged, so the actor keeps running and the next notification
            // retries from the unmarked assets.
            _logger.Error(exception, "Failed to process activation/deactivation requests");
        }
    }

    private async Task<IList<UserSyncedAsset>> FetchAssetsAsync()
    {
        var response = await _crudDbActorRef.Ask<GetAssetsNeedsToBeProcessedResponse>(
            new GetAssetsNeedsToBeProcessedMessage(
                _syncContext.UserId,
                new PaginationInput { Page = 1, PageSize = _batchSize }
            )
        );

        if (response.Exception is not null)
        {
            throw response.Exception;
        }

        return response.Assets;
    }

    private async Task ProcessAssetsAsync(IList<UserSyncedAsset> assets)
    {
        // The first group, those with IsSynced true, is treated as the set to activate.
        var (assetsToActivate, assetsToDeactivate) = assets.SplitBy(asset => asset.IsSynced);

        // Activation, then deactivation, then marking. If either send throws, the page is not
        // marked and will be fetched again. Each send happens even when its group is empty.
        await ProcessActivationRequestsAsync(assetsToActivate);
        await ProcessDeactivationRequestsAsync(assetsToDeactivate);
        await MarkAssetsProcessedAsync(assets);
    }

    private async Task ProcessActivationRequestsAsync(IList<UserSyncedAsset> assets)
    {
        var activationRequests = assets.Select(asset => new ActivateFont
        {
            FontMd5 = asset.FontMd5,
            CorrelationId = asset.CorrelationId,
            // The user's fonts from the server are the remote ones, the only source that downloads.
            FontSource = FontSource.Remote,
            Source = RequestSource.Sync,
            ActivationType = ActivationType.OnDemand,
            ActivationContextUpdateMode = ActivationContextUpdateMode.Replace,
            ActivationContext = ActivationContextHelper.CreateWithReason("ServerSync")
        });

        await SendToFontSyncHandlerAsync(new ActivateFonts(activationRequests));
    }

    private async Task ProcessDeactivationRequestsAsync(IList<UserSyncedAsset> assets)
    {
        var deactivationRequests = assets.Select(asset => new DeactivateFont
        {
            FontMd5 = asset.FontMd5,
            CorrelationId = asset.CorrelationId,
            Source = RequestSource.Sync,
            ActivationContextUpdateMode = ActivationContextUpdateMode.Replace,
            ActivationContext = ActivationContextHelper.CreateWithReason("ServerSync")
        });

        await SendToFontSyncHandlerAsync(new DeactivateFonts(deactivationRequests));
    }

    private async Task MarkAssetsProcessedAsync(IEnumerable<UserSyncedAsset> assets)
    {
        // Copies each asset with the processed flag (the seventh constructor argument) set to true
        // and every other field kept, so the bulk update changes only that flag.
        var entities = assets.Select(asset => new UserSyncedAsset(
            asset.Id,
            asset.UserId,
            asset.FontMd5,
            asset.IsSynced,
            asset.LastActivityTime,
            asset.CursorId,
            true,
            asset.SyncStatusModifiedAt,
            asset.ModifiedAt,
            asset.CorrelationId
        ));

        if (!entities.Any())
        {
            return;
        }

        await _crudDbActorRef.Ask<BulkUpdateEntityResponse<UserSyncedAsset>>(
            new BulkUpdateEntityMessage<UserSyncedAsset>
            {
                DbId = DbId.UnifiedDb,
                Entities = entities
            });
    }

    private async Task SendToFontSyncHandlerAsync(object message)
    {
        // Waits for the supervisor's reply and turns an exception in it into a throw, which stops
        // the current loop before marking.
        var response = await _fontSyncSupervisorRef.Ask<FontActivationDeactivationResponse>(message);

        if (response.Exception is not null)
        {
            throw response.Exception;
        }
    }

    private sealed class AssetsChangedNotification
    {
        private AssetsChangedNotification()
        {
        }

        public static readonly AssetsChangedNotification Instance = new();
    }
}
