/*
 * Carries the result of deactivating families with the same shape as the family activation result:
 * an optional error list and an optional family connection, exposed through
 * IIMutationResponseData.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DeactivateFamiliesResponseData
        : global::Quanero.Strawberry.GraphClient.State.IIMutationResponseData
    {
        /// <summary>
        /// Unlike the style results, there is no success flag, so a caller can tell outcomes apart
        /// only by Errors and Families. Both are stored as given and may both be null. A null
        /// __typename throws.
        /// </summary>
        public DeactivateFamiliesResponseData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? errors = null, global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? families = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Errors = errors;
            Families = families;
        }

        public string __typename { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? Errors { get; }

        public global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? Families { get; }
    }
}
