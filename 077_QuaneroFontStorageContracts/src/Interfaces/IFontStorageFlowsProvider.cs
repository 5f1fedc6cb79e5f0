/*
 * Declares four factories for Akka.Streams flows that each map a FontStorageProcessingBatch to a
 * FontStorageProcessingBatch with no materialized value (NotUsed), so the types let any of them be
 * chained after another.
 */
using Akka;
using Akka.Streams.Dsl;
using Quanero.FontStorage.Contracts.Models;

namespace Quanero.FontStorage.Contracts.Interfaces;

public interface IFontStorageFlowsProvider
{
    Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateGetFontMetaDataFlow();
    Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateUpdateFontMetaDataFlow();
    Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateSaveFontVaultItemsFlow();
    Flow<FontStorageProcessingBatch, FontStorageProcessingBatch, NotUsed> CreateFontDownloadFlow();
}
