using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

/// <summary>
/// Helper class for font flow operations and validations
/// </summary>
public class FontFlowsHelper : IFontFlowsHelper
{
    private readonly IFileSystemHelper _fileSystemHelper;
    private readonly SyncConfig _config;

    /// <summary>
    /// Initializes a new instance of the <see cref="FontFlowsHelper"/> class.
    /// </summary>
    /// <param name="fileSystemHelper">File system helper for file operations.</param>
    /// <param name="fontRegistrationFlowConfig">Font registration flow configuration.</param>
    public FontFlowsHelper(
        IFileSystemHelper fileSystemHelper,
        IOptions<SyncConfig> fontRegistrationFlowConfig)
    {
        _fileSystemHelper = fileSystemHelper;
        // Options are read once at construction, so later configuration changes are not picked up
        // by this instance.
        _config = fontRegistrationFlowConfig.Value;
    }

    /// <summary>
    /// Checks whether a processing record was successfully processed for a given responsibility.
    /// A record is considered successful when the action matches and the record completed without error.
    /// </summary>
    /// <param name="record">The processing record to check.</param>
    /// <param name="action">The responsibility action to check.</param>
    /// <returns>True when the record completed successfully for the given responsibility.</returns>
    public bool IsRecordSuccessfullyProcessedFor(ProcessingFontRecord record, FontRegistrationAction action)
    {
        // All three must hold. A processed record with any error, or one for another action,
        // counts as unsuccessful.
        return record.Action == action
            && record.Status == RequestStatus.Completed
            && record.Error == FontActivationRequestErrorCode.NoError;
    }

    /// <summary>
    /// Validates a font activation request against business rules and constraints.
    /// Ensures required fields are present and follows business logic validation.
    /// </summary>
    /// <param name="record">The processing record to be validated.</param>
    /// <returns>A validation result indicating success or failure with specific error details.</returns>
    public FontValidationResult ValidateRequest(ProcessingFontRecord record)
    {
        // Check if request is for local font and required field is empty
        if (string.IsNullOrWhiteSpace(record.ActivationId)
            && record.Source == FontSource.Local)
        {
            return FontValidationResult.Failure(
                $"{nameof(record.ActivationId)} is required for local fonts",
                FontActivationRequestErrorCode.InvalidRequest);
        }

        // Checks run in order and the first failure is returned, so a locked record with a missing
        // MD5 reports the MD5 error.
        if (IsProcessingForActivation(record))
        {
            // Validate Md5 presence
            if (string.IsNullOrWhiteSpace(record.FontMd5))
            {
                return FontValidationResult.Failure(
                    "Md5 is required",
                    FontActivationRequestErrorCode.InvalidRequest);
            }
        }

        if (IsProcessingForDeactivation(record))
        {
            // Check if activation record exists for deactivation
            if (record.ActivationRecord == null)
            {
                // Reported as ResourceNotFound rather than InvalidRequest, so
                // ShouldUpdateActivationRecord does not exclude it.
                return FontValidationResult.Failure(
                    "No Activation Record Found",
                    FontActivationRequestErrorCode.ResourceNotFound);
            }

            // Check if temporary activation is attempted for delta sync
            if (record.ActivationRecord.ActivationType == ActivationType.Temporary
                && record.RawSource.RequestSource == RequestSource.Sync)
            {
                // The same rule appears in ValidateRequestForDeactivation; both must stay in step.
                return FontValidationResult.Failure(
                    "Delta Sync is not allowed to deactivate temporarily activated fonts",
                    FontActivationRequestErrorCode.InvalidRequest);
            }

            // Check if user deactivation is attempted for a different user
            if (record.FontActivationState == FontActivationState.Activated
                && record.Source == FontSource.Remote
                && !string.Equals(record.RawSource.UserId, record.ActivationRecord.UserId, StringComparison.Ordinal))
            {
                // This is only reached with a stored record, which the earlier check guarantees.
                // It applies only to Quanero fonts active for the current user, and ids are
                // compared case-sensitively.
                return FontValidationResult.Failure(
                    "Invalid Request: Font is activated for a different user",
                    FontActivationRequestErrorCode.ForbiddenAccess);
            }
        }

        // Check if font change is locked
        if (record.ActivationRecord is
            {
                // A null record does not match, so only a stored lock blocks the request, and it
                // blocks activation and deactivation alike.
                LockReason: not FontActivationLockReason.None
            })
        {
            return FontValidationResult.Failure(
                "Invalid Request: No change allowed for locked font",
                FontActivationRequestErrorCode.InvalidRequest);
        }

        return FontValidationResult.Success();
    }

    /// <summary>
    /// Converts project font activation requests to sync requests by fetching activation records.
    /// </summary>
    /// <param name="fontActivationRequests">The font activation requests to convert.</param>
    /// <param name="activationRecords">Dictionary of activation records for the given requests</param>
    /// <returns>Converted sync requests.</returns>
    public IList<ProcessingFontRecord> ConvertToProcessingFontRecords(
        IList<FontActivationRequest> fontActivationRequests,
        Dictionary<string, FontActivationRecord> activationRecords)
    {
        var syncRequests = new List<ProcessingFontRecord>();

        foreach (var fontActivationRequest in fontActivationRequests)
        {
            // A request with no stored record gets null, which leads to empty path, handle and
            // PsName and a NotActivated state. The key must not be null, since Dictionary lookups
            // throw on a null key. Duplicate ids each produce their own record that shares one
            // activation record.
            var activationRecord = activationRecords.GetValueOrDefault(fontActivationRequest.ActivationId);
            syncRequests.Add(ConvertToProcessingFontRecord(fontActivationRequest, activationRecord));
        }

        return syncRequests;
    }

    /// <summary>
    /// Creates deactivation requests for conflicting fonts based on the current request characteristics.
    /// </summary>
    /// <param name="activationRecords">Conflicting font activation records to create deactivation requests for.</param>
    /// <param name="requestSource">The source of the main request.</param>
    /// <param name="targetActivationState">The target state for conflicting fonts (should be the same as target state of job font)</param>
    /// <param name="correlationId">The correlation ID for the main request.</param>
    /// <returns>List of deactivation requests for conflicting fonts.</returns>
    public IList<ProcessingFontRecord> CreateConflictingFontsDeactivationRequests(
        IEnumerable<FontActivationRecord> activationRecords,
        RequestSource requestSource,
        FontActivationState targetActivationState,
        string correlationId)
    {
        var deactivationRequests = new List<ProcessingFontRecord>();
        // AddRange enumerates the sequence once. The output has one request per record in input
        // order, and empty input gives an empty list.
        deactivationRequests.AddRange(activationRecords.Select(r =>
                CreateConflictingFontProcessingRecord(r, requestSource, targetActivationState, correlationId)));

            return deactivationRequests;
    }

    /// <summary>
    /// Determines if a request requires activation handling based on whether
    /// the request is for activation and not already processed.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if activation is required; otherwise, false.</returns>
    public bool IsActivationRequired(ProcessingFontRecord record)
    {
        // This is true only while the record is in the Conflict stage, so it cannot trigger again
        // once the stage moves on.
        return IsProcessingForActivation(record)
               && !IsAlreadyProcessed(record)
               && record.Stage == FontActivationRequestStage.Conflict;
    }

    public bool IsEligibleForConflictProcessing(ProcessingFontRecord record)
    {
        // An empty PsName excludes the record. A record already in its target state needs no
        // conflict resolution, unless it is the copy the user chose in a conflict (override).
        return !string.IsNullOrEmpty(record.FontPsName)
            && IsActivationRequired(record)
            && (record.InitialActivationState != record.TargetActivationState
                || record.RawSource.RequestSource == RequestSource.ConflictOverride);
    }

    /// <summary>
    /// Determines if a request requires deactivation handling based on whether
    /// the request is for deactivation and not already processed.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if deactivation is required; otherwise, false.</returns>
    public bool IsDeactivationRequired(ProcessingFontRecord record)
    {
        return IsProcessingForDeactivation(record)
               && !IsAlreadyProcessed(record);
    }

    /// <summary>
    /// Determines if a font activation request requires download based on whether
    /// the request is for activation, not already processed, and the font file doesn't exist.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if download is required; otherwise, false.</returns>
    public bool IsDownloadRequired(ProcessingFontRecord record)
    {
        // File.Exists returns false for an empty path. A request with no stored record has an
        // empty FontPath, so it always needs a download.
        return IsProcessingForActivation(record)
               && !IsAlreadyProcessed(record)
               && !_fileSystemHelper.FileSystem.File.Exists(record.FontPath);
    }

    /// <summary>
    /// Determines if a font activation request is ready for activation based on whether
    /// the request is for activation and not already processed.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if ready for activation; otherwise, false.</returns>
    public bool IsReadyForActivation(ProcessingFontRecord record)
    {
        return IsProcessingForActivation(record)
               && !IsAlreadyProcessed(record);
    }

    /// <summary>
    /// Validates a font activation request for activation operations.
    /// </summary>
    /// <param name="record">The request to validate.</param>
    /// <returns>A validation result indicating success or failure.</returns>
    public ValidationResult ValidateRequestForActivation(ProcessingFontRecord record)
    {
        // A new font starts with an empty path, so the path must be filled in before this check
        // can pass.
        if (string.IsNullOrEmpty(record.FontPath))
        {
            return ValidationResult.Failure("Font path is required for activation");
        }

        return ValidationResult.Success();
    }

    /// <summary>
    /// Validates a font activation request for deactivation operations.
    /// </summary>
    /// <param name="record">The request to validate.</param>
    /// <returns>A validation result indicating success or failure.</returns>
    public ValidationResult ValidateRequestForDeactivation(ProcessingFontRecord record)
    {
        if (record.ActivationRecord == null)
        {
            return ValidationResult.Failure("Activation record is required for deactivation");
        }

        if (string.IsNullOrEmpty(record.FontPath))
        {
            return ValidationResult.Failure("Font path is required for deactivation");
        }

        // Check if temporary activation is attempted for delta sync
        if (record.ActivationRecord.ActivationType == ActivationType.Temporary
            && record.RawSource.RequestSource == RequestSource.Sync)
        {
            return ValidationResult.Failure("Delta Sync is not allowed to deactivate temporarily activated fonts");
        }

        return ValidationResult.Success();
    }

    /// <summary>
    /// Validates a font activation request for download operations.
    /// </summary>
    /// <param name="record">The request to validate.</param>
    /// <returns>A validation result indicating success or failure.</returns>
    public ValidationResult ValidateRequestForDownload(ProcessingFontRecord record)
    {
        // Only QuaneroFont can be downloaded, so local fonts always fail here.
        if (record.Source != FontSource.Remote)
        {
            return ValidationResult.Failure($"Font source '{record.Source}' is not eligible for download");
        }

        if (string.IsNullOrEmpty(record.FontMd5))
        {
            return ValidationResult.Failure("Font MD5 is required for download");
        }

        // A record whose download already failed is not retried through this path.
        if (record.Stage == FontActivationRequestStage.DownloadFailed)
        {
            return ValidationResult.Failure("Font download failed");
        }

        return ValidationResult.Success();
    }

    /// <summary>
    /// Checks whether a record has conflicting font activations of any kind (e.g. duplicate PsName).
    /// </summary>
    /// <param name="record">The processing record to check.</param>
    /// <returns>True if conflicting fonts exist; otherwise, false.</returns>
    public bool HasConflictingFonts(ProcessingFontRecord record)
    {
        // ConflictingRecords must not be null, because Any throws on null.
        return record.ConflictingRecords.Any();
    }

    /// <summary>
    /// Checks whether the record's source activation type conflicts with the stored activation record.
    /// </summary>
    /// <param name="record">The processing record to check.</param>
    /// <returns>True if activation types conflict; otherwise, false.</returns>
    public bool HasConflictingActivationType(ProcessingFontRecord record)
    {
        // Only an activation of a font already active for the current user can conflict on type.
        // Every other case returns false.
        if (record.Action == FontRegistrationAction.Activate &&
            record.FontActivationState == FontActivationState.Activated)
        {
            // With no stored record the null type never equals the request type, so this returns
            // true.
            return record.ActivationRecord?.ActivationType != record.RawSource.ActivationType;
        }

        return false;
    }

    public bool ShouldUpdateActivationRecord(ProcessingFontRecord record,
        IReadOnlyList<FontRegistrationAction> allowedActions)
    {
        // Records without an id or MD5 are never persisted.
        if (string.IsNullOrWhiteSpace(record.ActivationId) || string.IsNullOrWhiteSpace(record.FontMd5))
        {
            return false;
        }

        if (!IsAlreadyProcessed(record))
        {
            return false;
        }

        // Requests rejected by validation leave the stored record untouched. Other errors, such as
        // ResourceNotFound, still pass.
        if (record.Error is FontActivationRequestErrorCode.InvalidRequest
            or FontActivationRequestErrorCode.ForbiddenAccess)
        {
            return false;
        }

        // An empty list allows every action.
        return allowedActions.Count == 0 || allowedActions.Contains(record.Action);
    }

    public FontActivationRecord CreateActivationRecord(ProcessingFontRecord record)
    {
        // Captured once so lastUpdatedTime and a refreshed lastUserActionTime hold the same
        // instant.
        var now = DateTime.UtcNow;

        // The strategy decides how the stored context and the request context combine; either may
        // be null when no record exists.
        var context = ActivationContextStrategyHelper.Apply(
            ActivationContextStrategyHelper.ResolveStrategy(record),
            record.ActivationRecord?.ActivationContext,
            record.RawSource.ActivationContext);

        // Derived fields follow fixed rules. Scope becomes User whenever the state is
        // Activated. Local fonts are always Permanent. Status is Succeeded only when
        // the state reached the target. UserId is kept only for QuaneroFont. The lock reason is
        // carried over from the stored record. LastUserActionTime moves to now only when the state
        // differs from the initial state; otherwise the stored time is kept, or now when there was
        // no record.
        var activationRecord = new FontActivationRecord(
            activationId: record.ActivationId,
            fontMd5: record.FontMd5,
            fontPath: record.FontPath,
            fontPsName: record.FontPsName,
            source: record.Source,
            provider: record.Provider,
            scope: record.FontActivationState == FontActivationState.Activated
                ? FontActivationScope.User
                : record.Scope,
            method: record.Method,
            state: record.FontActivationState,
            targetActivationState: record.TargetActivationState,
            activationType: record.Source == FontSource.Local
                ? ActivationType.Permanent
                : GetActivationType(record),
            verifiedStateTime: now,
            registrationHandle: record.RegistrationHandle,
            operationStatus: record.TargetActivationState == record.FontActivationState
                ? FontOperationStatus.Succeeded
                : FontOperationStatus.Failed,
            userId: record.Source == FontSource.Remote ? record.RawSource.UserId : string.Empty,
            lockReason: record.ActivationRecord?.LockReason ?? FontActivationLockReason.None,
            lastUserActionTime: record.InitialActivationState == record.FontActivationState
                ? (record.ActivationRecord?.LastUserActionTime ?? now)
                : now,
            errorCode: record.Error,
            activationContext: context,
            correlationId: record.RawSource.RequestId);

        return activationRecord;
    }

    /// <summary>
    /// Determines if a processing record requires activation based on its required actions.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if the record has activation in its required actions; otherwise, false.</returns>
    private static bool IsProcessingForActivation(ProcessingFontRecord record)
    {
        return record.RequiredActions.Contains(FontRegistrationAction.Activate);
    }

    /// <summary>
    /// Determines if a processing record requires deactivation based on its required actions.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if the record has deactivation in its required actions; otherwise, false.</returns>
    private static bool IsProcessingForDeactivation(ProcessingFontRecord record)
    {
        return record.RequiredActions.Contains(FontRegistrationAction.Deactivate);
    }

    /// <summary>
    /// Creates a synthetic deactivation request for a conflicting font.
    /// </summary>
    /// <param name="conflictingRecord">The conflicting font activation record.</param>
    /// <param name="requestSource">The source of the main request.</param>
    /// <param name="targetActivationState">The target state for conflicting fonts (should be the same as target state of job font)</param>
    /// <param name="correlationId">The correlation ID for the main request.</param>
    /// <returns>A synthetic font download request for deactivation.</returns>
    private static ProcessingFontRecord CreateConflictingFontProcessingRecord(
        FontActivationRecord conflictingRecord,
        RequestSource requestSource,
        FontActivationState targetActivationState,
        string correlationId)
    {
        // Replace mode overwrites any stored context, so the persisted reason becomes
        // ConflictResolution.
        var contextToReplace = ActivationContextHelper.CreateWithReason("ConflictResolution");

        // The user id is copied from the conflicting record, so RawSource.UserId equals
        // ActivationRecord.UserId and the different-user check in ValidateRequest never rejects
        // these synthetic requests. Pending status keeps IsAlreadyProcessed false, so
        // IsDeactivationRequired is true.
        var fakeActivationRequest = new FontActivationRequest(
            id: Guid.NewGuid().ToString(),
            activationId: conflictingRecord.ActivationId,
            fontMd5: conflictingRecord.FontMd5,
            source: conflictingRecord.Source,
            action: FontRegistrationAction.Deactivate,
            scope: conflictingRecord.Scope,
            status: RequestStatus.Pending,
            priority: requestSource.ToPriority(),
            requestId: correlationId,
            errCode: FontActivationRequestErrorCode.NoError,
            stage: FontActivationRequestStage.Conflict,
            createdAt: DateTime.UtcNow,
            errMessage: string.Empty,
            activationType: conflictingRecord.ActivationType,
            requestSource: requestSource,
            psName: conflictingRecord.FontPsName,
            userId: conflictingRecord.UserId,
            activationContext: contextToReplace,
            activationContextUpdateMode: ActivationContextUpdateMode.Replace);

        // Initial and current state both start from the stored state. The target comes from the
        // caller so the conflicting font ends in the same state as the job font.
        return new ProcessingFontRecord
        {
            ActivationId = conflictingRecord.ActivationId,
            Source = conflictingRecord.Source,
            Provider = conflictingRecord.Provider,
            Action = FontRegistrationAction.Deactivate, // despite the name "FakeActivationRequest", it's actually a deactivation request
            Scope = conflictingRecord.Scope,
            Method = conflictingRecord.Method,
            Stage = FontActivationRequestStage.Conflict,
            RawSource = fakeActivationRequest,
            ActivationRecord = conflictingRecord,
            FontPsName = conflictingRecord.FontPsName,
            FontMd5 = conflictingRecord.FontMd5,
            FontPath = conflictingRecord.FontPath,
            Status = RequestStatus.Pending,
            RegistrationHandle = conflictingRecord.RegistrationHandle,
            FontActivationState = conflictingRecord.State,
            InitialActivationState = conflictingRecord.State,
            TargetActivationState = targetActivationState,
            RequiredActions = new List<FontRegistrationAction> { FontRegistrationAction.Deactivate }
        };
    }

    /// <summary>
    /// Converts a single project font activation request to a sync request.
    /// </summary>
    /// <param name="fontActivationRequest">The project font activation request to convert.</param>
    /// <param name="activationRecord">The Activation Record, which may be null.</param>
    /// <returns>Converted sync request.</returns>
    private ProcessingFontRecord ConvertToProcessingFontRecord(
        FontActivationRequest fontActivationRequest,
        FontActivationRecord? activationRecord)
    {
        // For deactivation, scope and method come from the stored record so the font is removed
        // the way it was added. Activation always takes the request scope and the configured
        // method.
        var isDeactivation = fontActivationRequest.Action == FontRegistrationAction.Deactivate;

        // Registration Method
        var registrationMethod = GetRegistrationMethod(fontActivationRequest, activationRecord);

        // Resolve source and provider, falling back to request values when there is no persisted record.
        var source = activationRecord?.Source ?? fontActivationRequest.Source;
        // A stored provider wins. Otherwise QuaneroFont maps to Quanero and every other source
        // maps to Unknown.
        var provider = activationRecord?.Provider ?? ResolveProviderFromSource(source);

        // FontActivationState and InitialActivationState start equal. Later checks detect a change
        // by comparing them (record status, lastUserActionTime, usage count). Any action other
        // than Activation targets NotActivated.
        return new ProcessingFontRecord
        {
            ActivationId = fontActivationRequest.ActivationId,
            FontMd5 = fontActivationRequest.FontMd5,
            Source = source,
            Provider = provider,
            Action = fontActivationRequest.Action,
            Scope = isDeactivation
                ? activationRecord?.Scope ?? fontActivationRequest.Scope
                : fontActivationRequest.Scope,
            Method = registrationMethod,
            Stage = fontActivationRequest.Stage,
            RawSource = fontActivationRequest,
            ActivationRecord = activationRecord,
            FontPsName = (activationRecord?.FontPsName ?? string.Empty).CoalesceWith(fontActivationRequest.PsName),
            FontPath = activationRecord?.FontPath ?? string.Empty,
            Status = fontActivationRequest.Status,
            RegistrationHandle = activationRecord?.RegistrationHandle ?? string.Empty,
            FontActivationState = activationRecord?.State ?? FontActivationState.Deactivated,
            InitialActivationState = activationRecord?.State ?? FontActivationState.Deactivated,
            TargetActivationState = fontActivationRequest.Action == FontRegistrationAction.Activate
                ? FontActivationState.Activated
                : FontActivationState.Deactivated,
            RequiredActions = new List<FontRegistrationAction> { fontActivationRequest.Action },
            AssetSource = PopulateAssetSource(activationRecord)
        };
    }

    private static AssetSource PopulateAssetSource(FontActivationRecord? activationRecord)
    {
        // Only a null record or a null path selects DownloadFromServer. Any non-null path,
        // including an empty string, counts as cached.
        return activationRecord?.FontPath is not null     // missing activation record or path means font file is not downloaded yet
            ? AssetSource.FontVault : AssetSource.Server;
    }

    /// <summary>
    /// Determines if a request has already been processed based on its status.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>True if the request has been processed; otherwise, false.</returns>
    private static bool IsAlreadyProcessed(ProcessingFontRecord record)
    {
        return record.Status == RequestStatus.Completed;
    }

    /// <summary>
    /// Determines the activation type for the font activation request.
    /// </summary>
    /// <param name="record">The processing record to evaluate.</param>
    /// <returns>The activation type to apply.</returns>
    public ActivationType GetActivationType(ProcessingFontRecord record)
    {
        // Deactivation keeps the stored type. With no record, or for any other action, the type is
        // Temporary.
        return record.Action switch
        {
            FontRegistrationAction.Activate => record.RawSource.ActivationType,
            FontRegistrationAction.Deactivate => record.ActivationRecord?.ActivationType
                                                   ?? ActivationType.Temporary,
            _ => ActivationType.Temporary
        };
    }

    public bool IsEligibleToProcessForFontUsageCountUpdate(ProcessingFontRecord record)
    {
        // Usage counts change only for completed Quanero fonts whose state actually changed
        // during processing.
        return record.Stage == FontActivationRequestStage.Complete
            && record.Source == FontSource.Remote
            && !string.IsNullOrEmpty(record.FontMd5)
            && record.InitialActivationState != record.FontActivationState;
    }

    public bool IsRecordToBeSyncedOnServer(ProcessingFontRecord record)
    {
        // Only error-free processed records from these three sources are synced. Everything else
        // returns false.
        var processed = IsAlreadyProcessed(record) && record.Error == FontActivationRequestErrorCode.NoError;
        if (processed)
        {
            var source = record.RawSource.RequestSource;
            var isSynchronized = source == RequestSource.FontActivation
                || source == RequestSource.AdobeActivationLicensing
                || source == RequestSource.MicrosoftLicensing;
            return isSynchronized;
        }

        return processed;
    }

    public DownloadLane CalculateDownloadLane(ProcessingFontRecord record)
    {
        // Only FontActivation requests use the critical lane; every other source is bulk.
        return record.RawSource.RequestSource switch
        {
            RequestSource.FontActivation => DownloadLane.Critical,
            _ => DownloadLane.Bulk,
        };
    }

    /// <summary>
    /// Gets the registration method for the given request and activation record.
    /// </summary>
    /// <param name="request">The font activation request.</param>
    /// <param name="activationRecord">The existing activation record, if any.</param>
    /// <returns>The registration method to use (Dynamic, Private, or System).</returns>
    private FontRegistrationMethod GetRegistrationMethod(
        FontActivationRequest request,
        FontActivationRecord? activationRecord)
    {
        // Falls back to the configured method when no record exists.
        if (request.Action == FontRegistrationAction.Deactivate)
        {
            return activationRecord?.Method ?? _config.RegistrationMethod;
        }

        return _config.RegistrationMethod;
    }

    private static FontProvider ResolveProviderFromSource(FontSource source)
    {
        return source switch
        {
            FontSource.Remote => FontProvider.Quanero,
            _ => FontProvider.Unknown
        };
    }
}
