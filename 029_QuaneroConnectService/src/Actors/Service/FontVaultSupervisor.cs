using Akka.Actor;
using Quanero.FontStorage.Actors;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Actors.Service;

/// <summary>
/// The font vault behind ActorRegistry.FontVaultActor: font-file storage and usage go to the
/// storage worker, metadata look-ups to the metadata fetcher, and the per-user cache lifecycle to
/// the cache worker manager, which is given this supervisor as its vault.
/// </summary>
public class FontVaultSupervisor : QuaneroSupervisorReceiveActor
{
    public FontVaultSupervisor(IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        var storageWorker = CreateActor(Context,
            actionActorWrapper.CreateProps<FontStorageWorkerActor>(Context.System), nameof(FontStorageWorkerActor));
        var metadataFetcher = CreateActor(Context,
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

        Receive<FetchFontMetaDataByMdFives>(message => metadataFetcher.Forward(message));
        Receive<FetchFontMetaDataByPsNames>(message => metadataFetcher.Forward(message));

        Receive<InitMessage>(message => cacheWorkerManager.Forward(message));
        Receive<DestroyMessage>(message => cacheWorkerManager.Forward(message));
        Receive<RefreshAllFontCaches>(message => cacheWorkerManager.Forward(message));
        Receive<RefreshFontCache>(message => cacheWorkerManager.Forward(message));
    }
}
