/*
 * Declares the full cursor-paged synced-variations query; besides the cursor input it takes a
 * style filter, separate page info for languages and for categories, and an absoluteUrl flag, and
 * returns IGetSyncedVariationsWithCursorResult.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursorQuery
        : IOperationRequestFactory
    {
        /// <summary>
        /// Two PageInfoInput arguments page languages and categories independently; absoluteUrl is
        /// a nullable Boolean, so null is accepted there.
        /// </summary>
        global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult>>
            ExecuteAsync(
                global::Quanero.Strawberry.GraphClient.SyncedVariationsWithCursorInput input,
                global::Quanero.Strawberry.GraphClient.StyleFilterInput styleFilterInput,
                global::Quanero.Strawberry.GraphClient.PageInfoInput languagesPageInfo,
                global::System.Nullable<global::System.Boolean> absoluteUrl,
                global::Quanero.Strawberry.GraphClient.PageInfoInput categoriesPageInfo,
                global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same five arguments as ExecuteAsync but yields results as an observable; a
        /// null strategy uses the client's default.
        /// </summary>
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorResult>>
            Watch(
                global::Quanero.Strawberry.GraphClient.SyncedVariationsWithCursorInput input,
                global::Quanero.Strawberry.GraphClient.StyleFilterInput styleFilterInput,
                global::Quanero.Strawberry.GraphClient.PageInfoInput languagesPageInfo,
                global::System.Nullable<global::System.Boolean> absoluteUrl,
                global::Quanero.Strawberry.GraphClient.PageInfoInput categoriesPageInfo,
                global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = null);
    }
}
