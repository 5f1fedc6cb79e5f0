using Quanero.PluginManagement.Contracts.Models;
using Akka.Actor;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    /// <summary>
    /// Every database call goes through the crud actor reference passed in. Finding and
    /// deactivating fonts also needs the font sync supervisor reference.
    /// </summary>
    public interface IDocumentFontsOpsHelper
    {
        /// <summary>
        /// Saves document fonts data to database.
        /// </summary>
        Task SaveDocumentFontsDataAsync(IActorRef crudDbActor, DocumentMetaData docMetaData,
            PluginMetaData pluginMetaData,
            Dictionary<string, InternalFontData> totalFonts, Dictionary<string, InternalFontData> missingFonts,
            IReadOnlyDictionary<string, DocumentFontsData> preservedActivationHints = null);

        /// <summary>
        /// Cleans up document fonts data for a given app and document.
        /// </summary>
        Task CleanupDocumentFontsDataAsync(IActorRef crudDbActor, string appId, string docId);

        /// <summary>
        /// Returns fonts that can be deactivated for a document.
        /// </summary>
        Task<HashSet<string>> GetFontsEligibleForDeactivationAsync(
            IActorRef crudDbActor,
            IActorRef fontSyncSupervisor,
            string appId,
            string docId = null);

        /// <summary>
        /// A null timeout leaves the wait length to the implementation.
        /// </summary>
        Task UpsertActivatedVariationHintsAsync(
            IActorRef crudDbActor,
            IReadOnlyList<DocumentFontsVariationHint> variationHints,
            TimeSpan? timeout = null);

        /// <summary>
        /// The result has the same type as preservedActivationHints, so it can be passed back into
        /// SaveDocumentFontsDataAsync.
        /// </summary>
        Task<IReadOnlyDictionary<string, DocumentFontsData>> GetDocumentFontsDataByDocAsync(
            IActorRef crudDbActor,
            string appId,
            string docId,
            TimeSpan? timeout = null);

        /// <summary>
        /// Sends font deactivation requests to FontSyncSupervisor.
        /// </summary>
        Task RequestFontDeactivationAsync(IActorRef fontSyncSupervisor, IEnumerable<string> md5s);
    }
}
