/*
 * Contract for reconciling requested keys against FontMetaData entries the caller has already
 * loaded, with one result type per key kind; each call also receives a crudDbActor reference.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.FontStorage.Contracts.Interfaces;


public interface IFontMetadataReconciliationService
{
    /// <summary>
    /// The token defaults to none, so callers may omit it.
    /// </summary>
    Task<FontMetaDataMdFiveReconciliationResult> ReconcileByMdFivesAsync(
        string[] requestedMd5s, 
        IList<FontMetaData> dbVariations,
        IActorRef crudDbActor, 
        CancellationToken cancellationToken = default 
    );
    
    Task<FontMetaDataPsNameReconciliationResult> ReconcileByPsNamesAsync(
        string[] requestedPsNames,
        IList<FontMetaData> dbVariations,
        IActorRef crudDbActor, 
        CancellationToken cancellationToken = default
    );
}
