/*
 * Holds the VariationConnectionData of a similar-fonts query until GetSimilarFontsResultFactory,
 * whose Create accepts only this info type, maps it into a result. It lists no entity ids and
 * reports version 0, and WithVersion returns a new instance that holds the same connection data.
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
    public class GetSimilarFontsResultInfo
        : StrawberryShake.IOperationResultDataInfo
    {
        public GetSimilarFontsResultInfo(
            Quanero.Strawberry.GraphClient.State.VariationConnectionData getSimilarFonts)
        {
            GetSimilarFonts = getSimilarFonts;
        }
        
        /// <summary>
        /// Set once in the constructor and read-only after that; it is the root the factory maps
        /// from.
        /// </summary>
        public Quanero.Strawberry.GraphClient.State.VariationConnectionData GetSimilarFonts { get; }

        /// <summary>
        /// An empty array, since the constructor takes no ids.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds { get; } = global::System.Array.Empty<StrawberryShake.EntityId>();

        public ulong Version { get; } = 0;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetSimilarFontsResultInfo(GetSimilarFonts);
        }
    }
}
#pragma warning restore IDE0008
#pragma warning restore CS0219
#pragma warning restore CS0618
