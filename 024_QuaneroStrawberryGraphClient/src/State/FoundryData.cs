using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FoundryData
        : ITypeSystemData
    {
        public FoundryData(
            string __typename,
            string name = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            Name = name;
        }

        public string __typename { get; }

        public string Name { get; }
    }
}
