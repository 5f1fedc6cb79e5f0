/*
 * Starts a per-user font vault cache once that user's font sync has completed. A
 * PrepareFontVaultIntegration marks a global user id as pending. Sync progress arrives through a
 * subscription held from PreStart to PostStop, and when a pending user reports zero remaining
 * fonts the vault actor gets one InitMessage and the id is cleared. DestroyFontVaultCache clears
 * the pending id and tells the vault to destroy that user's cache.
 */
using System.Collections.Generic;
using Akka.Actor;
using Akka.Event;
using Quanero.ConnectService.Actors.Messages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.ConnectService.Actors.Service;

public class IntegrateFontVault : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef _fontSyncSupervisor;
    private readonly IActorRef _fontVaultActor;

    /// <summary>
    /// A set, so repeated prepare messages for one user collapse into a single pending entry and
    /// produce a single InitMessage.
    /// </summary>
    private readonly HashSet<string> _pendingGlobalUserIds = new();

    public IntegrateFontVault(IActionActorWrapper actionActorWrapper, IActorDependencyResolver actorDependencyResolver)
        : base(actionActorWrapper)
    {
        _fontSyncSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontSyncSupervisor);
        _fontVaultActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVaultActor);
        Receive<PrepareFontVaultIntegration>(OnPrepareFontVaultIntegrationAsync);
        Receive<DestroyFontVaultCache>(OnDestroyFontVaultCache);
        Receive<SyncProgressChanged>(HandleSyncProgressChanged);
    }

    protected override void PreStart()
    {
        base.PreStart();
        // Subscribing in PreStart and unsubscribing in PostStop ties the progress feed to this
        // actor's lifetime.
        _fontSyncSupervisor.Tell(new SubscribeToSyncProgressChanged(Self));
    }

    protected override void PostStop()
    {
        _fontSyncSupervisor.Tell(new UnsubscribeFromSyncProgressChanged(Self));
        base.PostStop();
    }

    private void OnPrepareFontVaultIntegrationAsync(PrepareFontVaultIntegration msg)
    {
        _pendingGlobalUserIds.Add(msg.GlobalUserId);
    }

    private void OnDestroyFontVaultCache(DestroyFontVaultCache msg)
    {
        // Clearing the pending id stops a sync that finishes later from re-creating the cache just
        // destroyed. The DestroyMessage is sent even when the id was not pending.
        _pendingGlobalUserIds.Remove(msg.GlobalUserId);
        _fontVaultActor.Tell(new DestroyMessage { UserId = msg.GlobalUserId });
    }

    private void HandleSyncProgressChanged(SyncProgressChanged msg)
    {
        TryDispatchFontCacheInit(msg.Progress);
    }

    private void TryDispatchFontCacheInit(SyncProgress progress)
    {
        // For example, progress with RemainingFonts 3 is ignored, while RemainingFonts 0 for a
        // pending user falls through and triggers initialization.
        if (progress.RemainingFonts != 0 ||
            string.IsNullOrWhiteSpace(progress.UserId) ||
            !_pendingGlobalUserIds.Contains(progress.UserId))
            return;

        Logger.Info("Initializing Font vault for User {UserId}", progress.UserId);

        _fontVaultActor.Tell(new InitMessage { UserId = progress.UserId! });
        // Removing the id means further zero-remaining progress for the same user is ignored until
        // another prepare message arrives.
        _pendingGlobalUserIds.Remove(progress.UserId);
    }
}
