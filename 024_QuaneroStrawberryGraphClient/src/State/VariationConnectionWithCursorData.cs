using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class VariationConnectionWithCursorData
        : IPaginationData
    {
        public VariationConnectionWithCursorData(
            string __typename,
            int? totalCount = default,
            PageInfoWithCursorData pageInfo = default,
            IReadOnlyList<IVariationData>? nodes = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            TotalCount = totalCount;
            PageInfo = pageInfo;
            Nodes = nodes;
        }

        public string __typename { get; }

        public int? TotalCount { get; }

        public PageInfoWithCursorData PageInfo { get; }

        public IReadOnlyList<IVariationData>? Nodes { get; }
    }
}
