using System;
using System.CodeDom.Compiler;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedFamilyData
        : ITypeSystemData,
          IFamilyData
    {
        public ImportedFamilyData(
            string __typename,
            string id = default,
            string name = default,
            string url = default,
            StyleConnectionData styles = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Styles = styles;
        }

        public string __typename { get; }

        public string Id { get; }

        public string Name { get; }

        public string Url { get; }

        public StyleConnectionData Styles { get; }
    }
}
