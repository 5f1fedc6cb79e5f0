/*
 * Declares a factory for a runnable Akka.NET stream graph for one user id and a
 * requestCreatedBefore timestamp. The graph materializes a task of
 * FontSyncUnsyncStreamSinkDetails.
 */
using Akka.Streams.Dsl;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontSyncUnsyncFlowOrchestrator
{
    IRunnableGraph<Task<FontSyncUnsyncStreamSinkDetails>>
        CreateRunnableGraph(
            string userId,
            DateTimeOffset requestCreatedBefore,
            CancellationToken cancellationToken = default);
}
