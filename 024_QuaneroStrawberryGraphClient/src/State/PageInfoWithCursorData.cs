using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class PageInfoWithCursorData
        : IPaginationInterfaceData
    {
        public PageInfoWithCursorData(
            string __typename,
            bool? hasNextPage = default,
            int? pageSize = default,
            int? after = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            HasNextPage = hasNextPage;
            PageSize = pageSize;
            After = after;
        }

        public string __typename { get; }

        public bool? HasNextPage { get; }

        public int? PageSize { get; }

        public int? After { get; }
    }
}
