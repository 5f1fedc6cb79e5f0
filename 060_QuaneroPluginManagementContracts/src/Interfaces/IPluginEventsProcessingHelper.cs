using Quanero.PluginManagement.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;

using System.Collections.Generic;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    /// <summary>
    /// Provides operations for resolving plugin and document metadata and persisting or cleaning
    /// document font metadata in the crud_db actor.
    /// </summary>
    public interface IPluginEventsProcessingHelper
    {
        /// <summary>
        /// Gets the document-font service used for persisting and cleaning up font data.
        /// </summary>
        IDocumentFontsOpsHelper DocumentFontsOpsHelper { get; }

        /// <summary>
        /// Gets the document-metadata helper used for document metadata retrieval and MD5 computation.
        /// </summary>
        IDocumentMetaDataHelper DocumentMetaDataHelper { get; }

        /// <summary>
        /// Only app and document ids are passed, so the implementation supplies the crud and font
        /// sync actors itself. The result is a set, so each font appears at most once.
        /// </summary>
        Task<HashSet<string>> ProcessForTemporaryFontsDeactivationAsync(string appId, string docId);

        /// <summary>
        /// Persists document/application font metadata.
        /// </summary>
        /// <param name="documentMetaData">Metadata of the document.</param>
        /// <param name="pluginMetaData">Metadata of the plugin.</param>
        /// <param name="allFonts">All resolved fonts for the document, keyed by font PostScript name.</param>
        /// <param name="missingFonts">Missing fonts for the document, keyed by font PostScript name.</param>
        Task ProcessDocumentToSaveFontsDataInDb(DocumentMetaData documentMetaData, PluginMetaData pluginMetaData,
            Dictionary<string, InternalFontData> allFonts,
            Dictionary<string, InternalFontData> missingFonts);

        /// <summary>
        /// This matches the ops helper method but takes no actor or timeout, so the implementation
        /// fills those in.
        /// </summary>
        Task UpsertActivatedVariationHintsAsync(IReadOnlyList<DocumentFontsVariationHint> variationHints);
    }
}
