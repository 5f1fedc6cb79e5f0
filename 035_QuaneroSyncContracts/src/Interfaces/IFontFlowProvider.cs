using Akka;
using Akka.Streams.Dsl;
using Quanero.Database.Contracts.Enums;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces
{
    /// <summary>
    /// All stages share one batch-in, batch-out shape, so any can be inserted between others
    /// without adapters.
    /// </summary>
    public interface IFontFlowProvider
    {
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateValidationFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateActivationFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateDeactivationFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateDownloadFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateFetchMetaDataFlow();

        /// <summary>
        /// The predicate is evaluated per ProcessingFontRecord to decide whether its request is
        /// updated in the database.
        /// </summary>
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateDatabaseUpdateFlow(
            Func<ProcessingFontRecord, bool> shouldUpdateRequestInDatabase);

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateActivationRecordUpdateFlow(
                IReadOnlyList<FontRegistrationAction> allowedActions);

        /// <summary>
        /// Updates the usage count for different fonts using one donwload
        /// </summary>
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateUsageCountUpdateFlow();

        /// <summary>
        /// Logging is a stage like the others, so batches pass through it with their type
        /// unchanged.
        /// </summary>
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateLoggingFlow();

        /// <summary>
        /// Track un/sync font batch variations and notify analytics service
        /// if the user display name contains a certain text
        /// </summary>
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateSyncUnsyncVariationsFlow();

        /// <summary>
        /// Track assets modified from font processing variations and notify 
        /// analytics service
        /// </summary>
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateAssetsModifiedAnalyticsFlow();


        /// <summary>
        /// Audit stage, separate from the two analytics flows above; all three receive the same
        /// batch type.
        /// </summary>
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateSyncUnsyncAuditFlow();
    }
}
