/*
 * Carries the VariationCursorConnectionData of a synced-variations query to
 * GetSyncedVariationsResultFactory, which requires exactly this info type in Create. It holds no
 * entity ids and reports version 0, and WithVersion wraps the same connection data in a new
 * instance.
 */
#nullable enable
#pragma warning disable CS0618
#pragma warning disable CS0219
#pragma warning disable IDE0008
namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// A result info holding the changes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetSyncedVariationsResultInfo
        : StrawberryShake.IOperationResultDataInfo
    {
        public GetSyncedVariationsResultInfo(
            Quanero.Strawberry.GraphClient.State.VariationCursorConnectionData getSyncedVariations)
        {
            GetSyncedVariations = getSyncedVariations;
        }
        
        /// <summary>
        /// Set once in the constructor; the factory maps it into the result tree.
        /// </summary>
        public Quanero.Strawberry.GraphClient.State.VariationCursorConnectionData GetSyncedVariations { get; }

        /// <summary>
        /// An empty array, since the constructor takes no ids.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version { get; } = 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetSyncedVariationsResultInfo(GetSyncedVariations);
        }
    }
}
#pragma warning restore IDE0008
#pragma warning restore CS0219
#pragma warning restore CS0618
