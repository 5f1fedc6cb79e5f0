/*
 * Carries the result of a family activation as an immutable record that implements
 * IIMutationResponseData, so code written against that interface can receive it. The constructor
 * checks only the type name and stores the error list and family connection references without
 * copying.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ActivateFamilyResponseData
        : global::Quanero.Strawberry.GraphClient.State.IIMutationResponseData
    {
        /// <summary>
        /// A null __typename throws ArgumentNullException before any property is set. Errors and
        /// families may both be null, or both non-null at once, since nothing here makes them
        /// exclusive.
        /// </summary>
        public ActivateFamilyResponseData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? errors = null, global::Quanero.Strawberry.GraphClient.State.FamilyConnectionData? families = null)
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
