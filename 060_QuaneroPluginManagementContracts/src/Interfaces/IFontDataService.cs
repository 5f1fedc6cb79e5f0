using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    /// <summary>
    /// Service for fetching and processing font data from documents.
    /// </summary>
    public interface IFontDataService
    {
        /// <summary>
        /// Fetches font slug information from document and creates InternalFontData objects.
        /// </summary>
        /// <param name="documentPath">Path to the document file.</param>
        /// <param name="correlationId">Correlation ID for logging.</param>
        /// <returns>Dictionary of InternalFontData objects keyed by PostScript name.</returns>
        Task<Dictionary<string, InternalFontData>> FetchAndParseSlugDataAsync(string documentPath, string correlationId);

        /// <summary>
        /// Fetches XMP data from document and merges into font dictionary.
        /// </summary>
        /// <param name="documentPath">Path to the document file.</param>
        /// <param name="fontsByPostScriptName">Dictionary of fonts to merge with.</param>
        Task FetchAndMergeXmpDataAsync(string documentPath, Dictionary<string, InternalFontData> fontsByPostScriptName);

        /// <summary>
        /// Fetches raw binary font names from document and merges into font dictionary.
        /// </summary>
        /// <param name="documentPath">Path to the document file.</param>
        /// <param name="fontsByPostScriptName">Dictionary of fonts to merge with.</param>
        Task FetchAndMergeBinaryDataAsync(string documentPath, Dictionary<string, InternalFontData> fontsByPostScriptName);

        /// <summary>
        /// Both filters return nothing, so they change the passed dictionary in place. It is keyed
        /// by PostScript name, as the fetch call builds it.
        /// </summary>
        void FilterFontsByTotalFontsList(Dictionary<string, InternalFontData> fontsByPostScriptName,
            List<string> totalFonts);
        
        /// <summary>
        /// Each call changes its own dictionary, so a caller that needs both a total view and a
        /// missing view must filter separate dictionaries.
        /// </summary>
        void FilterFontsByMissingList(Dictionary<string, InternalFontData> fontsByPostScriptName,
            List<string> missingFontNames);
    }
}
