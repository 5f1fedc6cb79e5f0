/*
 * Entry point of the GraphQL client, exposing one query object per operation: the full and
 * thin-client synced-variation queries and the download-url query.
 */
#nullable enable

using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGraphStrawberryClient
    {
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery GetSyncedVariationsWithCursor { get; }

        /// <summary>
        /// Takes the same input type as the full query but none of its extra arguments.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery GetSyncedVariationsForThinClientWithCursor { get; }

        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery GetDownloadUrl { get; }
    }
}
