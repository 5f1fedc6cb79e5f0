/*
 * Holds a team's optional string identifier with the required GraphQL type name in an immutable
 * record.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class TeamData
    {
        /// <summary>
        /// Throws ArgumentNullException for a null __typename; id defaults to null and is stored as
        /// given.
        /// </summary>
        public TeamData(string __typename, string? id = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
        }

        public string __typename { get; }

        public string? Id { get; }
    }
}
