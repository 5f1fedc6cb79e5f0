/*
 * Pagination data exposing only __typename; any other field needs an implementing type.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public interface IPaginationData
    {
        global::System.String __typename { get; }
    }
}
