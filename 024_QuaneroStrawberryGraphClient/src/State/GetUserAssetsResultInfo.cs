/*
 * Carries the AssetConnectionData of a user assets query to GetUserAssetsResultFactory, whose
 * Create accepts only this info type. Entity ids are an empty array and Version is 0, and
 * WithVersion returns a new instance around the same data.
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
    public class GetUserAssetsResultInfo
        : StrawberryShake.IOperationResultDataInfo
    {
        public GetUserAssetsResultInfo(
            Quanero.Strawberry.GraphClient.State.AssetConnectionData getAssets)
        {
            GetAssets = getAssets;
        }
        
        /// <summary>
        /// Set once in the constructor and read-only after that; the factory maps it into the
        /// result tree.
        /// </summary>
        public Quanero.Strawberry.GraphClient.State.AssetConnectionData GetAssets { get; }

        /// <summary>
        /// An empty array, since the constructor takes no ids.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version { get; } = 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetUserAssetsResultInfo(GetAssets);
        }
    }
}
#pragma warning restore IDE0008
#pragma warning restore CS0219
#pragma warning restore CS0618
