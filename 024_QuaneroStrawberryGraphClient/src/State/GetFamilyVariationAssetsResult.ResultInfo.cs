/*
 * Holds the stored GetFamilies connection that the family-variation-assets factory maps into a
 * result. It reports no entity IDs, and its version is always 0.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetFamilyVariationAssetsResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetFamilyVariationAssetsResultInfo(global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData getFamilies)
        {
            GetFamilies = getFamilies;
        }

        public global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData GetFamilies { get; }
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => global::System.Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0;

        /// <summary>
        /// Ignores the requested version; the copy shares the same GetFamilies data and still
        /// reports version 0.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return
                new GetFamilyVariationAssetsResultInfo(GetFamilies);
        }
    }
}
