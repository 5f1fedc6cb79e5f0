using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FamilyConnectionData
        : IPaginationData
    {
        public FamilyConnectionData(
            string __typename,
            IReadOnlyList<IFamilyData>? nodes = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            Nodes = nodes;
        }

        public string __typename { get; }

        public IReadOnlyList<IFamilyData>? Nodes { get; }
    }
}
