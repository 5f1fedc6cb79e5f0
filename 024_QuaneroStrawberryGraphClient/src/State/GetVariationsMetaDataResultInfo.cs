/*
 * Carries the stored data of one GetVariationsMetaData result to the result factory, which reads
 * GetFamilies from it. It reports no entity ids and a Version of 0; all result data sits in
 * GetFamilies.
 */
namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetVariationsMetaDataResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetVariationsMetaDataResultInfo(global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData getFamilies)
        {
            GetFamilies = getFamilies;
        }

        public global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData GetFamilies { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0;
        
        /// <summary>
        /// Returns a new info over the same GetFamilies; its Version is 0 as well.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::Quanero.Strawberry.GraphClient.State.GetVariationsMetaDataResultInfo(GetFamilies);
        }

    }
}
