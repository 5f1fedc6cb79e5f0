/*
 * Holds a permission's integer identifier, which may be null, next to the required GraphQL type
 * name in an immutable record.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class PermissionData
    {
        /// <summary>
        /// Throws ArgumentNullException for a null __typename; id defaults to null.
        /// </summary>
        public PermissionData(string __typename, int? id = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
        }

        public string __typename { get; }

        public int? Id { get; }
    }
}
