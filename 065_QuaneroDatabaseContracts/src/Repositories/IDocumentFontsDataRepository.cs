/*
 * Repository over per-document font data, keyed by app id and document id. Besides cleanup and
 * saving, it answers which psNames or font MD5s given for one app and document also appear in
 * other documents or apps. It also finds missing or deactivation-eligible records, marks psNames
 * as eligible for deactivation, updates variation hints, and lists distinct psNames.
 */
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IDocumentFontsDataRepository : IEntityRepository<DocumentFontsData>
{
    void CleanUpDocumentFontsData(string appId, string documentId = null);

    IList<string> GetPsNamesUsedInOtherDocsOrApps(IEnumerable<string> psNames, string appId, string docId);
    
    IList<string> GetFontMd5SUsedInOtherDocsOrApps(IEnumerable<string> fontMd5s, string appId, string docId);

    IList<string> GetPsNamesForFontMd5SInOtherDocsOrApps(IEnumerable<string> fontMd5s, string appId, string docId);

    IList<DocumentFontsData> GetMissingPsNameRecords(string appId, string docId = null);

    IList<DocumentFontsData> GetEligiblePsNamesForDeactivation(string appId, string docId = null);

    int MarkPsNamesAsEligibleForDeactivation(IEnumerable<string> psNames);

    int UpdateVariationHintsByPsNames(IEnumerable<DocumentFontsVariationHint> hints);

    IReadOnlyList<string> GetDistinctPsNames();

    IList<DocumentFontsData> GetDocumentFontsDataByDoc(string appId, string docId);

    void SaveDocumentFontsData(IEnumerable<DocumentFontsData> entities);
}
