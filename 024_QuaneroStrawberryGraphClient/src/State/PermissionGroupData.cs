/*
 * Holds a permission group's optional name with the required GraphQL type name; both are read-only
 * once constructed.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class PermissionGroupData
    {
        /// <summary>
        /// A null __typename throws ArgumentNullException, while a null or empty name is stored as
        /// passed.
        /// </summary>
        public PermissionGroupData(string __typename, string? name = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Name = name;
        }

        public string __typename { get; }

        public string? Name { get; }
    }
}
