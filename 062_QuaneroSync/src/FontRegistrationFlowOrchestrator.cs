/*
 * Wires the font registration pipeline into one runnable graph: a polling source of batches, a
 * fixed chain of stages, and a counting sink. The stages cover validation, metadata, download,
 * conflict handling, deactivation, activation, persistence and reporting. Every stage comes from
 * the injected providers, and CreateRunnableGraph only composes them, so nothing runs until the
 * caller materializes the graph. The cancellation token reaches both the source and a kill switch
 * near the end of the chain.
 */
using Akka;
using Akka.Streams;
using Akka.Streams.Dsl;
using Akka.Util;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.Enums;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public class FontRegistrationFlowOrchestrator : IFontRegistrationFlowOrchestrator
{
    private readonly IFontFlowProvider _flowProvider;
    private readonly IFontFlowSourceSinkProvider _sourceSinkProvider;
    private readonly IFontConflictingFlowProvider _conflictingFlowProvider;

    public FontRegistrationFlowOrchestrator(
        IFontFlowProvider flowProvider,
        IFontFlowSourceSinkProvider sourceSinkProvider,
        IFontConflictingFlowProvider conflictingFlowProvider)
    {
        _flowProvider = flowProvider;
        _sourceSinkProvider = sourceSinkProvider;
        _conflictingFlowProvider = conflictingFlowProvider;
    }

    /// <summary>
    /// Creates a runnable graph, which materializes to the task of the stream sink details.
    /// </summary>
    public IRunnableGraph<Task<StreamSinkDetails>> CreateRunnableGraph(
        CancellationToken cancellationToken = default)
    {
        // Get the main stream components
        var source = _sourceSinkProvider.CreateSourceStream(cancellationToken);
        // Stages are created in any order here; the Via chain below alone decides the order in
        // which they run.
        var validationFlow = _flowProvider.CreateValidationFlow();

        var downloadFlow = _flowProvider.CreateDownloadFlow();
        var fontMetaDataFlow = _flowProvider.CreateFetchMetaDataFlow();
        var deactivationFontFlow = _flowProvider.CreateDeactivationFlow();
        var activationFontFlow = _flowProvider.CreateActivationFlow();
        var outerlogicFlow = _conflictingFlowProvider.CreateConflictingFontsIdentificationFlow();
        var conflictingOuterLogicFlow = _conflictingFlowProvider.CreateConflictingFontsGuardFlow();
        var conflictResolvedFlow = _conflictingFlowProvider.CreateConflictingFontsResolutionFlow();
        var conflictingLogicFlow = _conflictingFlowProvider.CreateConflictingActivationTypeRequestsResolutionFlow();
        var conflictAttemptPersistenceFlow = _conflictingFlowProvider.CreateConflictResolutionAttemptPersistenceFlow();

        // The database update stage is given ShouldUpdateRequestWhenRecordCompleted as its
        // predicate, which is true only for records whose status is Completed.
        var databaseUpdateFlow = _flowProvider.CreateDatabaseUpdateFlow(ShouldUpdateRequestWhenRecordCompleted);
        // Each activation-record update stage is given a single action, and each is placed right
        // after its matching deactivation or activation step below.
        var deactivatedUpdateActivationFlow =
            _flowProvider.CreateActivationRecordUpdateFlow([FontRegistrationAction.Deactivate]);
        var activatedUpdateActivationFlow =
            _flowProvider.CreateActivationRecordUpdateFlow([FontRegistrationAction.Activate]);
        var usageCountUpdateFlow = _flowProvider.CreateUsageCountUpdateFlow();
        var syncUnsyncVariationsFlow = _flowProvider.CreateSyncUnsyncVariationsFlow();
        var loggingFlow = _flowProvider.CreateLoggingFlow();
        var assetsModifiedAnalyticsFlow = _flowProvider.CreateAssetsModifiedAnalyticsFlow();
        var syncUnsyncAuditFlow = _flowProvider.CreateSyncUnsyncAuditFlow();

        var sink = _sourceSinkProvider.CreateSink();

        // Deactivation runs before activation. The conflict identification stage appears twice:
        // once before conflict resolution, and again after deactivation, ahead of the guard stage
        // that precedes activation. The kill switch ends the stream at that point when the token
        // is cancelled. Keep.Right makes the graph materialize to the sink's task of totals, not
        // the source's NotUsed.
        return source
            .Via(validationFlow)
            .Via(fontMetaDataFlow)
            .Via(downloadFlow)
            .Via(outerlogicFlow)
            .Via(conflictResolvedFlow)
            .Via(conflictingLogicFlow)
            .Via(deactivationFontFlow)
            .Via(deactivatedUpdateActivationFlow)
            .Via(outerlogicFlow)
            .Via(conflictingOuterLogicFlow)
            .Via(activationFontFlow)
            .Via(activatedUpdateActivationFlow)
            .Via(conflictAttemptPersistenceFlow)
            .Via(usageCountUpdateFlow)
            .Via(syncUnsyncVariationsFlow)
            .Via(databaseUpdateFlow)
            .Via(loggingFlow)
            .Via(assetsModifiedAnalyticsFlow)
            .Via(syncUnsyncAuditFlow)
            .Via(KillSwitches.AsFlow<FontRegistrationBatch>(cancellationToken))
            .ToMaterialized(sink, Keep.Right);
    }

    /// <summary>
    /// Static, so it uses no instance state; any status other than Completed returns false.
    /// </summary>
    private static bool ShouldUpdateRequestWhenRecordCompleted(ProcessingFontRecord record)
    {
        return record.Status == RequestStatus.Completed;
    }
}
