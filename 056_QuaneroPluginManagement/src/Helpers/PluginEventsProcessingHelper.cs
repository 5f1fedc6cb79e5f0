using System.Threading.Tasks;
using System.Collections.Generic;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using System;
using Akka.Actor;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Implementation of event processing helper that centralizes event-related operations
/// </summary>
public class PluginEventsProcessingHelper(IDocumentFontsOpsHelper documentFontsOpsHelper,
    IDocumentMetaDataHelper documentMetaDataHelper, IActorDependencyResolver actorDependencyResolver) : IPluginEventsProcessingHelper
{
    private readonly IActorDependencyResolver _actorDependencyResolver = actorDependencyResolver;
    /// <summary>
    /// Gets the DocumentFontsOpsHelper
    /// </summary>
    public IDocumentFontsOpsHelper DocumentFontsOpsHelper { get; } = documentFontsOpsHelper;

    /// <summary>
    /// Gets the DocumentMetaDataHelper
    /// </summary>
    public IDocumentMetaDataHelper DocumentMetaDataHelper { get; } = documentMetaDataHelper;

    /// <summary>
    /// Pre-saves fonts data to the database for processing
    /// </summary>
    /// <param name="documentMetaData">Document metadata</param>
    /// <param name="pluginMetaData">Plugin metadata</param>
    /// <param name="allFonts">All fonts</param>
    /// <param name="missingFonts">Missing fonts</param>
    public async Task ProcessDocumentToSaveFontsDataInDb(
        DocumentMetaData documentMetaData,
        PluginMetaData pluginMetaData,
        Dictionary<string, InternalFontData> allFonts,
        Dictionary<string, InternalFontData> missingFonts)
    {
        // The order matters. Hints are read before cleanup removes the rows they come from, then
        // handed to the save. Reading them after cleanup would drop them.
        var crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);

        // Preserve existing document font data (activation hints) before cleanup so they can be
        // carried over when the document fonts are saved again.
        var preservedActivationHints = await DocumentFontsOpsHelper.GetDocumentFontsDataByDocAsync(
            crudDbActor,
            pluginMetaData.AppId,
            documentMetaData.DocId);

        // Remove fonts data for the document
        await DocumentFontsOpsHelper.CleanupDocumentFontsDataAsync(crudDbActor, pluginMetaData.AppId, documentMetaData.DocId);

        // Save font data to database together with the preserved activation hints
        await DocumentFontsOpsHelper.SaveDocumentFontsDataAsync(crudDbActor, documentMetaData, pluginMetaData, allFonts, missingFonts, preservedActivationHints);
    }

    /// <summary>
    /// Processes the temporary fonts deactivation logic
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="docId">Document ID (null for all documents)</param>
    public async Task<HashSet<string>> ProcessForTemporaryFontsDeactivationAsync(string appId, string? docId)
    {
        // Eligibility is read from the stored document rows, so it must run before cleanup deletes
        // them. A null docId covers every document of the app.
        var crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
        var fontSyncSupervisor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.FontSyncSupervisor);

        // Get font MD5s eligible for deactivation
        var md5sToDeactivate = await this.DocumentFontsOpsHelper.GetFontsEligibleForDeactivationAsync(crudDbActor,
            fontSyncSupervisor, appId, docId);

        // Request font deactivation
        await this.DocumentFontsOpsHelper.RequestFontDeactivationAsync(fontSyncSupervisor, md5sToDeactivate);

        // Cleanup stored document metadata
        await this.DocumentFontsOpsHelper.CleanupDocumentFontsDataAsync(crudDbActor, appId, docId);

        // The same set that was sent for deactivation is returned, so callers can audit exactly
        // those MD5s.
        return md5sToDeactivate;
    }

    /// <summary>
    /// Merges activation hints produced by media download into DocumentFonts(UNIFIED) rows.
    /// </summary>
    public async Task UpsertActivatedVariationHintsAsync(IReadOnlyList<DocumentFontsVariationHint> variationHints)
    {
        // An empty list returns before the actor is resolved, so no CrudDb message is sent.
        if (variationHints.Count == 0)
        {
            return;
        }

        var crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
        await DocumentFontsOpsHelper.UpsertActivatedVariationHintsAsync(crudDbActor, variationHints);
    }
}
