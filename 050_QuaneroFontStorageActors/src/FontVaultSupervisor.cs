using Akka.Actor;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontStorage.Actors;

/// <summary>
/// The font vault behind one reference (ActorRegistry.FontVaultActor, FontStorageActor and
/// FetchFontMetadataActor): font usage and cached font files go to the storage worker, metadata
/// look-ups to the metadata actor, and per-user cache refreshes to the cache worker manager, which
/// gets this actor as its vault supervisor so its workers' deletes come back here. Built through
/// the Akka DI resolver with no extra arguments.
/// </summary>
public class FontVaultSupervisor : QuaneroSupervisorReceiveActor
{
    public FontVaultSupervisor(IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        var storageWorker = CreateActor(Context,
            actionActorWrapper.CreateProps<FontStorageWorkerActor>(Context.System), nameof(FontStorageWorkerActor));
        var metadataActor = CreateActor(Context,
            actionActorWrapper.CreateProps<FetchFontMetadataActor>(Context.System), nameof(FetchFontMetadataActor));
        var cacheWorkerManager = CreateActor(Context,
            actionActorWrapper.CreateProps<FontCacheWorkerManager>(Context.System, Self), nameof(FontCacheWorkerManager));

        Receive<AddFontUsage>(message => storageWorker.Forward(message));
        Receive<RemoveFontUsage>(message => storageWorker.Forward(message));
        Receive<GetFontPathByMd5S>(message => storageWorker.Forward(message));
        Receive<DeleteUnusedFonts>(message => storageWorker.Forward(message));
        Receive<DeleteUnused3PfFontsMessage>(message => storageWorker.Forward(message));
        Receive<RetainUsedFonts>(message => storageWorker.Forward(message));
        Receive<ReleaseAllFontsForGivenId>(message => storageWorker.Forward(message));

        Receive<FetchFontMetaDataByMdFives>(message => metadataActor.Forward(message));
        Receive<FetchFontMetaDataByPsNames>(message => metadataActor.Forward(message));

        Receive<InitMessage>(message => cacheWorkerManager.Forward(message));
        Receive<DestroyMessage>(message => cacheWorkerManager.Forward(message));
        Receive<RefreshAllFontCaches>(message => cacheWorkerManager.Forward(message));
        Receive<RefreshFontCache>(message => cacheWorkerManager.Forward(message));
    }
}
