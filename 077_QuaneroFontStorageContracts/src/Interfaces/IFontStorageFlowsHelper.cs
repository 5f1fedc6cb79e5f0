/*
 * Declares asynchronous batch steps over FontStorageProcessingItem sequences; each takes items and
 * returns a task of items, so one step's output can feed the next, and actor references arrive as
 * arguments.
 */
using Akka.Actor;
using Quanero.FontStorage.Contracts.Models;

namespace Quanero.FontStorage.Contracts.Interfaces;

public interface IFontStorageFlowsHelper
{
    Task<IEnumerable<FontStorageProcessingItem>> FetchFontMetaData(
        IEnumerable<FontStorageProcessingItem> storageProcessingItems,
        IActorRef crudDbActor);

    Task<IEnumerable<FontStorageProcessingItem>> CreateOrUpdateFontMetaData(
        IEnumerable<FontStorageProcessingItem> storageProcessingItems,
        IActorRef crudDbActor);

    Task<IEnumerable<FontStorageProcessingItem>> SaveFontVaultItems(
        IEnumerable<FontStorageProcessingItem> storageProcessingItems, 
        IActorRef crudDbActor);
     
    /// <summary>
    /// This is the only step that takes a second actor, for downloads, alongside the database
    /// actor.
    /// </summary>
    Task<IEnumerable<FontStorageProcessingItem>> StartFontDownload(
        IEnumerable<FontStorageProcessingItem> storageProcessingItems,
        IActorRef fontDownloadActor,
        IActorRef crudDbActor);
}
