/*
 * Builds four Akka.Streams flows over FontStorageProcessingBatch, each running one metadata or
 * download step through IFontStorageFlowsHelper and actors looked up from the registry. Each flow
 * drops any batch with no items unless its outcome is SourceFailed. Non-Ok batches pass through
 * untouched. Ok batches are replaced by a new batch holding the helper's returned items, with the
 * same outcome and source exception. Up to UrlFetchParallelism batches run at once per flow, and
 * results may leave in a different order than they arrived.
 */
using Akka;
using Akka.Actor;
using Akka.Streams;
using Akka.Streams.Dsl;
using Microsoft.Extensions.Options;
using Quanero.FontStorage.Contracts.Config;
using Quanero.FontStorage.Contracts.Enums;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontStorage.Core;

public class FontStorageFlowProvider : IFontStorageFlowsProvider
{
    /// <summary>
    /// Queried each time a Create method runs, looking actors up by their ActorRegistry key.
    /// </summary>
    private IActorDependencyResolver _actorDependencyResolver;
    private readonly IFontStorageFlowsHelper _flowsHelper;
    private readonly FontStorageFlowConfig _config;

    public FontStorageFlowProvider(
        IFontStorageFlowsHelper flowsHelper,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<FontStorageFlowConfig> config)
    {
        _actorDependencyResolver = actorDependencyResolver;
        _flowsHelper = flowsHelper;
        // Read once at construction; UrlFetchParallelism here caps the number of in-flight batches
        // in every flow.
        _config = config.Value;
    }

    /// <summary>
    /// Gets Font MetaData
    /// </summary>
    public Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateGetFontMetaDataFlow()
    {
        // Resolved when the flow is built, not per batch, so all batches through this flow share
        // one actor reference.
        IActorRef crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);

        // The filter keeps a SourceFailed batch even with zero items so its failure still reaches
        // downstream stages, while an Ok batch with zero items is dropped here.
        return Flow.Create<FontStorageProcessingBatch>()
            .Where(batch => batch.Outcome == FontStorageBatchOutcome.SourceFailed || batch.Items.Count > 0)
            .SelectAsyncUnordered(_config.UrlFetchParallelism, async batch =>
            {
                // Failed batches skip the database call and are forwarded as they are, keeping
                // their exception.
                if (batch.Outcome != FontStorageBatchOutcome.Ok)
                {
                    return batch;
                }

                var items = await _flowsHelper.FetchFontMetaData(batch.Items, crudDbActor);
                // A new batch is built instead of changing the input; the helper's result is
                // reused if it is already an IList, otherwise copied with ToList.
                return new FontStorageProcessingBatch
                {
                    Items = items as IList<FontStorageProcessingItem> ?? items.ToList(),
                    Outcome = batch.Outcome,
                    SourceException = batch.SourceException
                };
            });
    }

    /// <summary>
    /// Creates or Update Font MetaData
    /// </summary>
    public Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateUpdateFontMetaDataFlow()
    {
        // Looked up once for this flow, the same way as in the fetch flow.
        IActorRef crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontStorageProcessingBatch>()
            .Where(batch => batch.Outcome == FontStorageBatchOutcome.SourceFailed || batch.Items.Count > 0)
            .SelectAsyncUnordered(_config.UrlFetchParallelism, async batch =>
            {
                if (batch.Outcome != FontStorageBatchOutcome.Ok)
                {
                    return batch;
                }

                // The crud actor is passed so the helper can write created or updated metadata for
                // the batch's items.
                var items = await _flowsHelper.CreateOrUpdateFontMetaData(batch.Items, crudDbActor);
                return new FontStorageProcessingBatch
                {
                    Items = items as IList<FontStorageProcessingItem> ?? items.ToList(),
                    Outcome = batch.Outcome,
                    SourceException = batch.SourceException
                };
            });
    }

    /// <summary>
    /// Saves Font MetaData into FontVault
    /// </summary>
    public Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateSaveFontVaultItemsFlow()
    {
        IActorRef crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontStorageProcessingBatch>()
            .Where(batch => batch.Outcome == FontStorageBatchOutcome.SourceFailed || batch.Items.Count > 0)
            .SelectAsyncUnordered(_config.UrlFetchParallelism, async batch =>
            {
                if (batch.Outcome != FontStorageBatchOutcome.Ok)
                {
                    return batch;
                }

                // Only Ok batches with items reach this save through the crud actor.
                var items = await _flowsHelper.SaveFontVaultItems(batch.Items,  crudDbActor);
                return new FontStorageProcessingBatch
                {
                    Items = items as IList<FontStorageProcessingItem> ?? items.ToList(),
                    Outcome = batch.Outcome,
                    SourceException = batch.SourceException
                };
            });
    }

    /// <summary>
    /// Sends font url to Font Download Service for downloading
    /// </summary>
    public Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateFontDownloadFlow()
    {
        // Both actors are resolved up front because the helper uses the download actor and the
        // crud actor together for each batch.
        IActorRef fontDownloadActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.FontDownloadActor);

        IActorRef crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);

        return Flow.Create<FontStorageProcessingBatch>()
            .Where(batch => batch.Outcome == FontStorageBatchOutcome.SourceFailed || batch.Items.Count > 0)
            .SelectAsyncUnordered(_config.UrlFetchParallelism, async batch =>
            {
                if (batch.Outcome != FontStorageBatchOutcome.Ok)
                {
                    return batch;
                }

                // The items returned by the helper become the new batch contents; outcome and
                // exception are copied from the input.
                var items = await _flowsHelper.StartFontDownload(batch.Items, fontDownloadActor, crudDbActor);
                return new FontStorageProcessingBatch
                {
                    Items = items as IList<FontStorageProcessingItem> ?? items.ToList(),
                    Outcome = batch.Outcome,
                    SourceException = batch.SourceException
                };
            });
    }
}
