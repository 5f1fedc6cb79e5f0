/*
 * Declares the thin-client variant of the cursor-paged synced-variations query, which takes only a
 * SyncedVariationsWithCursorInput, unlike IGetSyncedVariationsWithCursorQuery with its extra
 * style, language and category arguments.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsForThinClientWithCursorQuery
        : IOperationRequestFactory
    {
        /// <summary>
        /// Executes once and completes with the result for that single input.
        /// </summary>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult>>
            ExecuteAsync(
                global::Quanero.Strawberry.GraphClient.SyncedVariationsWithCursorInput input,
                global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Emits results over time; a null strategy defers to the client's default execution
        /// strategy.
        /// </summary>
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorResult>>
            Watch(
                global::Quanero.Strawberry.GraphClient.SyncedVariationsWithCursorInput input,
                global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
