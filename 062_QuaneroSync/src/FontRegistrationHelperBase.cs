/*
 * Turns batches of ProcessingFontRecord into font activation or deactivation calls and writes each
 * outcome back onto the records themselves. Activate and Deactivate group records by their Method
 * and send each group to an Os, folder or registry handler. In this base, the folder and registry
 * handlers only mark records as failed. The Os handlers build requests, block on the OS
 * registration service and match its results back to records by RequestId. Both completion
 * handlers set the same record state (error code, message, completion, stage, activation state and
 * scope), and subclasses override the per-method handlers and UnregisterAllObleZo.
 */
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Extensions;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public abstract class FontRegistrationHelperBase : IFontRegistrationHelper
{
    protected const string UnsupportedFontRegistrationMethodMessage = "Unsupported font registration method";

    /// <summary>
    /// The options Value is read once here and kept in Config for every later call on this
    /// instance.
    /// </summary>
    protected FontRegistrationHelperBase(IFontFolderRegistrationMethod fontFolderRegistrationMethod, IFontOsRegistrationMethod fontOsRegistrationMethod, IOptions<SyncConfig> fontRegistrationConfigOptions)
    {
        FontFolderRegistrationMethod = fontFolderRegistrationMethod;
        FontOsRegistrationMethod = fontOsRegistrationMethod;
        Config = fontRegistrationConfigOptions.Value;
    }

    protected IFontFolderRegistrationMethod FontFolderRegistrationMethod { get; }
    protected IFontOsRegistrationMethod FontOsRegistrationMethod { get; }
    protected SyncConfig Config { get; }

    // Public methods
    public virtual void ActivateFontsByFolder(IEnumerable<ProcessingFontRecord> records)
    {
        // With a null result, each record ends with RegistrationFailed, this message, an empty
        // RegistrationHandle and its FontPath, activation state and scope unchanged.
        foreach (var record in records)
        {
            HandleFontActivationCompletion(record, null, "Folder-based font activation is not supported on this platform.", "");
        }
    }

    public virtual void ActivateFontsByRegistry(IEnumerable<ProcessingFontRecord> records)
    {
        foreach (var record in records)
        {
            HandleFontActivationCompletion(record, null, "Registry-based font activation is not supported on this platform.", "");
        }
    }

    public virtual void ActivateFontsByOs(IEnumerable<ProcessingFontRecord> records)
    {
        var fontRequests = CreateOsFontOperationRequests(records);
        // The async Register call is waited on synchronously, so this method blocks until the OS
        // service returns; the request sequence is lazy and is only built when Register enumerates
        // it.
        var fontRegistrationResults = FontOsRegistrationMethod.Register(fontRequests).GetAwaiter().GetResult();
        UpdateRecordsWithResults(records, fontRegistrationResults);
    }

    public virtual void DeactivateFontsByFolder(IEnumerable<ProcessingFontRecord> records)
    {
        foreach (var record in records)
        {
            // With a null result, each record ends with DeactivationFailed and this message,
            // keeping its activation state and scope.
            HandleFontDeactivationCompletion(record, null, "Folder-based font deactivation is not supported on this platform.");
        }
    }

    public virtual void DeactivateFontsByRegistry(IEnumerable<ProcessingFontRecord> records)
    {
        foreach (var record in records)
        {
            HandleFontDeactivationCompletion(record, null, "Registry-based font deactivation is not supported on this platform.");
        }
    }


    public virtual void DeactivateFontsByOs(IEnumerable<ProcessingFontRecord> records)
    {
        var fontRequests = CreateOsFontOperationRequests(records);
        // Same blocking pattern as activation, but the results are FontOperationResult and are
        // applied by the deactivation completion handler.
        var fontOperationResults = FontOsRegistrationMethod.Deregister(fontRequests).GetAwaiter().GetResult();
        UpdateRecordsWithDeregistrationResults(records, fontOperationResults);
    }

    public virtual void HandleFontActivationCompletion(ProcessingFontRecord record,
        FontRegistrationResult result,
        string errorMessage = "Font activation is not supported on this platform.",
        string registrationHandle = "")
    {
        // A missing result counts as failure, as does any non-empty ErrorMessage; for example, a
        // result with ErrorMessage "" or null gives NoError.
        var hasError = result is null || !string.IsNullOrEmpty(result.ErrorMessage);

        // When result is null the record keeps its current FontPath.
        record.FontPath = result?.ActivationPath.CoalesceWith(record.FontPath) ?? record.FontPath;
        record.Error = hasError ? FontActivationRequestErrorCode.RegistrationFailed : FontActivationRequestErrorCode.NoError;
        // The errorMessage argument is only used when result is null or its ErrorMessage is null,
        // so a success result with null ErrorMessage stores the argument text here.
        record.ErrorMessage = result?.ErrorMessage ?? errorMessage;
        record.RegistrationHandle = result?.RegistrationHandle ?? registrationHandle;

        record.MarkCompleted();
        record.Stage = FontActivationRequestStage.FinishedActivation;
        // Activation state and scope fall back to the record's own values, so a null result leaves
        // both as they were.
        record.FontActivationState = result?.ActivationState ?? record.FontActivationState;
        record.Scope = ConvertToFontActivationScope(result?.ActivationScope, record.Scope);
    }

    public virtual (Exception?, List<string>) UnregisterAllObleZo()
    {
        // Returns the error instead of throwing, paired with an empty list of cleared entries, so
        // callers must inspect the first tuple item.
        return (new NotSupportedException("UnregisterAllObleZo is not supported on this platform."), new());
    }

    public virtual void HandleFontDeactivationCompletion(ProcessingFontRecord record, FontOperationResult result, string errorMessage = "Font deactivation is not supported on this platform.")
    {
        var hasError = result is null || !string.IsNullOrEmpty(result.ErrorMessage);
        record.Error = hasError ? FontActivationRequestErrorCode.DeactivationFailed : FontActivationRequestErrorCode.NoError;
        record.ErrorMessage = result?.ErrorMessage ?? errorMessage;
        // The record takes back the method it was activated with when an ActivationRecord exists,
        // otherwise it keeps its own Method.
        record.Method = record.ActivationRecord?.Method ?? record.Method;
        record.MarkCompleted();
        record.Stage = FontActivationRequestStage.FinishedActivation;
        record.FontActivationState = result?.ActivationState ?? record.FontActivationState;
        record.Scope = ConvertToFontActivationScope(result?.ActivationScope, record.Scope);
    }

    public virtual void Activate(IEnumerable<ProcessingFontRecord> records) => HandleActivationByRegistrationMethod(records);

    public virtual void Deactivate(IEnumerable<ProcessingFontRecord> records) => HandleDeactivationByRegistrationMethod(records);

    // Protected methods
    protected void HandleActivationByRegistrationMethod(IEnumerable<ProcessingFontRecord> otherFontsRecords)
    {
        // Groups are handled in order of each method's first appearance; a Method other than Os,
        // Locations or Registry matches no case, so those records are left untouched.
        foreach (var group in otherFontsRecords.GroupBy(r => r.Method))
        {
            switch (group.Key)
            {
                case FontRegistrationMethod.Os:
                    ActivateFontsByOs(group);
                    break;
                case FontRegistrationMethod.Locations:
                    ActivateFontsByFolder(group);
                    break;
                case FontRegistrationMethod.Registry:
                    ActivateFontsByRegistry(group);
                    break;
            }
        }
    }

    protected void HandleDeactivationByRegistrationMethod(IEnumerable<ProcessingFontRecord> otherFontsRecords)
    {
        // Same dispatch as activation: records whose Method has no case here stay unchanged.
        foreach (var group in otherFontsRecords.GroupBy(r => r.Method))
        {
            switch (group.Key)
            {
                case FontRegistrationMethod.Os:
                    DeactivateFontsByOs(group);
                    break;
                case FontRegistrationMethod.Locations:
                    DeactivateFontsByFolder(group);
                    break;
                case FontRegistrationMethod.Registry:
                    DeactivateFontsByRegistry(group);
                    break;
            }
        }
    }

    protected static string GetEffectiveFontPath(ProcessingFontRecord record)
    {
        return record.FontPath;
    }

    protected void UpdateRecordsWithResults(IEnumerable<ProcessingFontRecord> records, List<FontRegistrationResult> fontRegistrationResults)
    {
        // ToDictionary throws if two results share a RequestId, so the service must return at most
        // one result per request.
        var registrationResultById = fontRegistrationResults.ToDictionary(r => r.RequestId);

        foreach (var record in records)
        {
            // A record with no matching result gets null here and is marked RegistrationFailed
            // with "FontRegistrationResult not found".
            var result = registrationResultById.GetValueOrDefault(record.RequestId);
            HandleFontActivationCompletion(record, result, result is null ? "FontRegistrationResult not found" : result.ErrorMessage);
        }
    }

    protected void UpdateRecordsWithDeregistrationResults(IEnumerable<ProcessingFontRecord> records, List<FontOperationResult> fontOperationResults)
    {
        var operationResultById = fontOperationResults.ToDictionary(r => r.RequestId);
        foreach (var record in records)
        {
            var result = operationResultById.GetValueOrDefault(record.RequestId);
            // A record with no matching result is marked DeactivationFailed with
            // "FontOperationResult not found".
            HandleFontDeactivationCompletion(record, result, result is null ? "FontOperationResult not found" : result.ErrorMessage);
        }
    }

    private static IEnumerable<OsFontOperationRequest> CreateOsFontOperationRequests(IEnumerable<ProcessingFontRecord> records)
    {
        // Only Machine scope maps to a machine registration; User and Local records are both
        // registered at User scope.
        return records.Select(r => new OsFontOperationRequest
        {
            RequestId = r.RequestId,
            FontPath = GetEffectiveFontPath(r),
            Scope = r.Scope == FontActivationScope.Machine
            ? Quanero.FontManager.Contracts.Enums.FontRegistrationScope.Machine
            : Quanero.FontManager.Contracts.Enums.FontRegistrationScope.User
        });
    }

    private static FontActivationScope ConvertToFontActivationScope(Quanero.FontManager.Contracts.Enums.FontRegistrationScope? registrationScope, FontActivationScope defaultScope = FontActivationScope.Local)
    {
        // A null or unlisted scope returns defaultScope; callers pass the record's current Scope,
        // so a missing result keeps it.
        return registrationScope switch
        {
            Quanero.FontManager.Contracts.Enums.FontRegistrationScope.Machine => FontActivationScope.Machine,
            Quanero.FontManager.Contracts.Enums.FontRegistrationScope.User => FontActivationScope.User,
            Quanero.FontManager.Contracts.Enums.FontRegistrationScope.Local => FontActivationScope.Local,
            _ => defaultScope
        };
    }
}
