/*
 * Private helper types nested in the document-opened actor, which carry data between its steps.
 * They pair a match outcome with its conflict group, count how font access was enriched, split a
 * catalog prefetch into its parts, and bundle the inputs for missing-font processing and for the
 * installed-fonts fallback lookup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Database.Contracts.Models;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using Quanero.IWorkIntegration.Contracts;
using Quanero.NotificationService.Contracts.ActorMessages;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.Shareable.Core.Extensions;
using System.Collections.Immutable;
using Akka.Dispatch;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash, IRequiresMessageQueue<IUnboundedDequeBasedMessageQueueSemantics>
{
    private sealed record TypeMatchResult(TypeMatchOutcome Outcome, PsConflictGroup ConflictGroup);

    /// <summary>
    /// These are public fields rather than properties, so callers can increment them in place or
    /// pass them by ref.
    /// </summary>
    private sealed class AccessEnrichmentCounters
    {
        public int EnrichedFromAssets;
        public int FallbackRestricted;
        public int FallbackInventoryBoosted;
        public int FallbackKeptMetadata;
    }

    private sealed partial record CatalogMetadataPrefetchResult
    {
        /// <summary>
        /// Lets the prefetch be split positionally, e.g. var (md5Task, psTask, md5s) = prefetch.
        /// The tasks are handed out unawaited, and the set is the same instance, so changes to it
        /// show through the record.
        /// </summary>
        public void Deconstruct(
            out Task<FetchFontMetaDataByMdFivesResponse> Md5Task,
            out Task<FetchFontMetaDataByPsNamesResponse> PsNameTask,
            out HashSet<string> PrefetchedMd5s)
        {
            Md5Task = this.Md5Task;
            PsNameTask = this.PsNameTask;
            PrefetchedMd5s = this.PrefetchedMd5s;
        }
    }

    /// <summary>
    /// Bundles every input for missing-font handling into one value. UserAssetsTask may complete
    /// with null.
    /// </summary>
    private sealed record MissingFontsProcessingContext(
        ZeroMqMessageReceived Msg,
        PluginDocEventMessage PluginMessage,
        Dictionary<string, InternalFontData> FontsByPostScriptName,
        Dictionary<string, InternalFontData> AllFontsForPlugin,
        CatalogMetadataPrefetchResult CatalogPrefetch,
        Task<List<UserAssetNode>?> UserAssetsTask,
        IPluginFontProcessor Processor,
        PluginMetaData PluginMetaData,
        DocumentMetaData DocumentMetaData,
        string RequestFrom,
        string CorrelationId,
        string? DocumentPath);

    /// <summary>
    /// FontFamilyNames is keyed by the font object, so lookups follow InternalFontData's equality.
    /// </summary>
    private sealed record InstalledFontsFallbackQuery(
        HashSet<string> PsNames,
        HashSet<string> FamilyNames,
        Dictionary<InternalFontData, string> FontFamilyNames);
}
