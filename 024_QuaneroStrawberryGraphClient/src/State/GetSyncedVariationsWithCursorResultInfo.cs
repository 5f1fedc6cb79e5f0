/*
 * Holds the getSyncedVariationsWithCursor connection as an operation result info, with no entity
 * ids and a fixed version of 0.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
    public class GetSyncedVariationsWithCursorResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetSyncedVariationsWithCursorResultInfo(
            global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData getSyncedVariationsWithCursor)
        {
            GetSyncedVariationsWithCursor = getSyncedVariationsWithCursor;
        }

        public global::Quanero.Strawberry.GraphClient.State.VariationConnectionWithCursorData GetSyncedVariationsWithCursor { get; }

        /// <summary>
        /// Every instance reports a shared empty array, so the result references no entities.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = global::System.Array.Empty<global::StrawberryShake.EntityId>();


        public ulong Version { get; } = 0UL;


        /// <summary>
        /// Returns a new instance around the same connection object; the version argument is not
        /// stored, so the new instance's Version is again 0 from the property initializer.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetSyncedVariationsWithCursorResultInfo(GetSyncedVariationsWithCursor);
        }
    }
}
