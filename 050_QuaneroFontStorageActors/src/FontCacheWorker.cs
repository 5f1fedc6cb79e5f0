/*
 * Refreshes one user's font cache for each RefreshFontCache message. It runs a stream graph built
 * by the orchestrator, then deletes vault records last modified before the stream's source
 * started, and asks the vault supervisor to remove the fonts behind those records. The sender gets
 * a RefreshFontCacheResponse with success or failure. Any exception along the way is logged and
 * turned into a failure reply.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Streams;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontStorage.Actors;

public class FontCacheWorker : ReceiveActor
{
    private readonly IFontStorageFlowOrchestrator _orchestrator;
    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _fontVaultSupervisor;
    private readonly ActorMaterializer _materializer;
    private readonly ILoggingAdapter _log = Context.GetLogger();

    public FontCacheWorker(
        IFontStorageFlowOrchestrator orchestrator,
        IActorDependencyResolver actorDependencyResolver,
        IActorRef fontVaultSupervisor)
    {
        _orchestrator = orchestrator;
        _crudDbActor = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDb);
        _fontVaultSupervisor = fontVaultSupervisor;
        _materializer = Context.Materializer();

        ReceiveAsync<RefreshFontCache>(HandleRefreshFontCache);
    }

    private async Task HandleRefreshFontCache(RefreshFontCache cache)
    {
        try
        {
            var message = new FontStorageStartProcessingMessage { UserId = cache.UserId };
            // With CancellationToken.None, the stream is never cancelled from here; only the
            // graph's own completion ends the await.
            var runnableGraph = _orchestrator.CreateRunnableGraph(message, CancellationToken.None);
            var streamDetails = await runnableGraph.Run(_materializer);
            _log.Info("Font vault stream completed: {0}", streamDetails.ToLogString());

            // Age-based deletion runs only after a run whose source succeeded. Otherwise the
            // worker reports failure and touches no records.
            if (!streamDetails.SourceSucceeded)
            {
                Sender.Tell(new RefreshFontCacheResponse
                {
                    UserId = cache.UserId,
                    Success = false
                });
                return;
            }

            // The cutoff is the stream's source start time converted to UTC. Records modified
            // before that moment are deleted. This Ask passes no explicit timeout.
            var deleteResponse = await _crudDbActor.Ask<DeleteFontVaultItemsModifiedBeforeResponse>(
                new DeleteFontVaultItemsModifiedBeforeMessage(
                    cache.UserId,
                    streamDetails.SourceStartTime.UtcDateTime
                ));

            // If DeletedItems is null, it falls back to an empty sequence, so no delete request is
            // sent.
            IEnumerable<string> unusedMd5s = deleteResponse.DeletedItems?
                .Select(item => item.Md5) ?? Array.Empty<string>();

            if (unusedMd5s.Any())
            {
                // The DeleteFontResponse is awaited but not inspected. If the Ask itself throws,
                // control goes to the catch block and the reply is a failure.
                await _fontVaultSupervisor.Ask<DeleteFontResponse>(new DeleteUnusedFonts(30, unusedMd5s.ToList()));
            }

            Sender.Tell(new RefreshFontCacheResponse
            {
                UserId = cache.UserId,
                Success = true
            });
        }
        catch (Exception ex)
        {
            // Any exception from graph creation, the stream run, or either Ask ends here and
            // becomes Success = false.
            _log.Error(ex, "Failed to refresh font cache for user {0}", cache.UserId);
            Sender.Tell(new RefreshFontCacheResponse
            {
                UserId = cache.UserId,
                Success = false
            });
        }
    }
}
