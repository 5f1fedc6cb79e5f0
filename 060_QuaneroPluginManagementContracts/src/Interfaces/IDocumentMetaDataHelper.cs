using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    public interface IDocumentMetaDataHelper
    {
        /// <summary>
        /// This is asynchronous because the hash is computed from the document at the given path.
        /// </summary>
        Task<string> ComputeDocMD5Async(string documentPath);
    
        /// <summary>
        /// Unlike document metadata, this is synchronous and reads only the message.
        /// </summary>
        PluginMetaData GetPluginMetaData(PluginEventMessage pluginMessage);
    
        /// <summary>
        /// Extracts and computes document metadata information including document ID, name, path, 
        /// date information (created, modified, accessed), and MD5 hash.
        /// </summary>
        /// <returns>DocumentMetaData object containing all extracted document information.</returns>
        Task<DocumentMetaData> GetDocumentMetaDataAsync(PluginDocEventMessage pluginMessage);
    }
}
