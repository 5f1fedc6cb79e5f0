/*
 * Declares the per-record checks, validations and conversions that font processing code runs on
 * ProcessingFontRecord values. The interface declares no properties, so each member gets the
 * record or records it works on as arguments. Some members return a bool and others return a
 * validation result.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Models;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontFlowsHelper
{
    FontValidationResult ValidateRequest(
        ProcessingFontRecord record);

    /// <summary>
    /// Takes the incoming requests together with a dictionary of existing activation records keyed
    /// by string, and returns one list of processing records.
    /// </summary>
    IList<ProcessingFontRecord> ConvertToProcessingFontRecords(
        IList<FontActivationRequest> fontActivationRequests,
        Dictionary<string, FontActivationRecord> activationRecords);

    /// <summary>
    /// Builds processing records from stored activation records rather than from requests, so the
    /// caller must pass the request source, target activation state and correlation id for them.
    /// </summary>
    IList<ProcessingFontRecord> CreateConflictingFontsDeactivationRequests(
        IEnumerable<FontActivationRecord> activationRecords,
        RequestSource requestSource,
        FontActivationState targetActivationState,
        string correlationId);

    bool IsActivationRequired(
        ProcessingFontRecord record);

    bool IsEligibleForConflictProcessing(
        ProcessingFontRecord record);

    ValidationResult ValidateRequestForActivation(
        ProcessingFontRecord record);

    bool IsDeactivationRequired(
        ProcessingFontRecord record);

    ValidationResult ValidateRequestForDeactivation(
        ProcessingFontRecord record);

    bool IsDownloadRequired(ProcessingFontRecord record);

    bool IsReadyForActivation(ProcessingFontRecord record);

    ValidationResult ValidateRequestForDownload(
        ProcessingFontRecord record);

    bool HasConflictingFonts(
        ProcessingFontRecord record);

    bool HasConflictingActivationType(
        ProcessingFontRecord record);

    /// <summary>
    /// The caller passes the allowed registration actions as a read-only list, so it decides which
    /// actions allow the activation record to be updated.
    /// </summary>
    bool ShouldUpdateActivationRecord(
        ProcessingFontRecord record,
        IReadOnlyList<FontRegistrationAction> allowedActions);

    FontActivationRecord CreateActivationRecord(
        ProcessingFontRecord record);

    bool IsRecordSuccessfullyProcessedFor(
        ProcessingFontRecord record,
        FontRegistrationAction action);

    ActivationType GetActivationType(
        ProcessingFontRecord record);

    bool IsRecordToBeSyncedOnServer(
        ProcessingFontRecord record);

    bool IsEligibleToProcessForFontUsageCountUpdate(
        ProcessingFontRecord record);

    DownloadLane CalculateDownloadLane(
        ProcessingFontRecord record);
}
