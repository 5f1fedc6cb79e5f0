/*
 * Supplies Akka.Streams flows that each take in and emit FontRegistrationBatch and have a NotUsed
 * materialized value, so they can be chained with Via. The flows cover conflict identification,
 * guarding, resolution, resolution of activation-type requests, and persisting resolution
 * attempts.
 */
using Akka;
using Akka.Streams.Dsl;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces
{
    public interface IFontConflictingFlowProvider
    {
        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateConflictingFontsIdentificationFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateConflictingFontsGuardFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateConflictingFontsResolutionFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
           CreateConflictingActivationTypeRequestsResolutionFlow();

        Flow<FontRegistrationBatch, FontRegistrationBatch, NotUsed>
            CreateConflictResolutionAttemptPersistenceFlow();
    }
}
