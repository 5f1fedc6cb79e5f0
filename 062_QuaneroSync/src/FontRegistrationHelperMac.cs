/*
 * Extends the base helper so that folder-based activation and deactivation use the folder
 * registration method, and so that records of local source are enabled or disabled through the OS
 * method before the rest are dispatched by registration method. UnregisterAllObleZo clears both
 * the registration folder and OS-registered fonts and reports both outcomes in one tuple.
 * Registry-based calls keep the base behavior of marking records as failed.
 */
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public class FontRegistrationHelperMac : FontRegistrationHelperBase
{
    public FontRegistrationHelperMac(IFontFolderRegistrationMethod fontFolderRegistrationMethod, IFontOsRegistrationMethod fontOsRegistrationMethod, IOptions<SyncConfig> fontRegistrationConfigOptions)
        : base(fontFolderRegistrationMethod, fontOsRegistrationMethod, fontRegistrationConfigOptions)
    {
    }

    // Public methods

    public override void ActivateFontsByFolder(IEnumerable<ProcessingFontRecord> records)
    {
        var fontRequests = CreateFolderFontRegistrationRequests(records);
        // This folder call is synchronous, unlike the OS calls; results are matched by RequestId
        // as in the base helper.
        var fontRegistrationResults = FontFolderRegistrationMethod.Register(fontRequests);
        UpdateRecordsWithResults(records, fontRegistrationResults);
    }

    public override (Exception?, List<string>) UnregisterAllObleZo()
    {
        // Both clear-alls run even if the first reports an exception, since errors come back as
        // values rather than being thrown.
        var (folderException, dirsCleared) = FontFolderRegistrationMethod.DeregisterAll(Config.RegistrationFolder, Config.VallaniaFolderSearchPattern);
        var (osException, pathsCleared) = FontOsRegistrationMethod.DeregisterAll(Config.VallaniaFontPathPattern).GetAwaiter().GetResult();
        // Folder entries come first in the combined list, followed by the OS paths.
        List<string> cleared = [.. dirsCleared, .. pathsCleared];
        // Two failures become one AggregateException, a single failure is returned as is, and no
        // failure gives null.
        var exception = folderException is not null && osException is not null
            ? new AggregateException(folderException, osException)
            : folderException ?? osException;
        return (exception, cleared);
    }

    public override void DeactivateFontsByFolder(IEnumerable<ProcessingFontRecord> records)
    {
        var fontRequests = records.Select(r => new FontOperationRequest
        {
            RequestId = r.RequestId,
            FontPath = r.ActivationRecord?.FontPath ?? string.Empty,
        });
        var fontOperationResults = FontFolderRegistrationMethod.Deregister(fontRequests);
        UpdateRecordsWithDeregistrationResults(records, fontOperationResults);
    }

    public override void Activate(IEnumerable<ProcessingFontRecord> records)
    {
        // The predicate is true for non-local sources; the part named localRecords is enabled
        // through the OS service before the other part is dispatched by registration method.
        var (otherRecords, localRecords) = records.SplitBy(r => r.Source != FontSource.Local);

        if (localRecords.Any())
            EnableFonts(localRecords);

        HandleActivationByRegistrationMethod(otherRecords);
    }

    public override void Deactivate(IEnumerable<ProcessingFontRecord> records)
    {
        var (otherRecords, localRecords) = records.SplitBy(r => r.Source != FontSource.Local);

        if (localRecords.Any())
            DisableFonts(localRecords);

        HandleDeactivationByRegistrationMethod(otherRecords);
    }

    // Private methods

    private IEnumerable<FolderFontRegistrationRequest> CreateFolderFontRegistrationRequests(IEnumerable<ProcessingFontRecord> records)
    {
        return records.Select(record => new FolderFontRegistrationRequest
        {
            RequestId = record.RequestId,
            FontPath = record.FontPath,
            RegistrationFolder = Config.RegistrationFolder
        });
    }

    private void EnableFonts(IEnumerable<ProcessingFontRecord> records)
    {
        var fontRequests = records.Select(r => new FontOperationRequest
        {
            RequestId = r.RequestId,
            FontPath = GetEffectiveFontPath(r),
        });
        // Enable returns registration results, so enabled local records are completed through the
        // activation handler like registered ones.
        var registrationResults = FontOsRegistrationMethod.Enable(fontRequests).GetAwaiter().GetResult();
        UpdateRecordsWithResults(records, registrationResults);
    }

    private void DisableFonts(IEnumerable<ProcessingFontRecord> records)
    {
        var fontRequests = records.Select(r => new FontOperationRequest
        {
            RequestId = r.RequestId,
            FontPath = GetEffectiveFontPath(r),
        });
        // Disable results go through the deactivation handler, so failures set DeactivationFailed
        // on the local records.
        var operationResults = FontOsRegistrationMethod.Disable(fontRequests).GetAwaiter().GetResult();
        UpdateRecordsWithDeregistrationResults(records, operationResults);
    }
}
