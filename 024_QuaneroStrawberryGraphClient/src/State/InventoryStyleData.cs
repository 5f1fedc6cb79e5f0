using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class InventoryStyleData
        : ITypeSystemData,
          IStyleData
    {
        public InventoryStyleData(
            string __typename,
            string id = default,
            string name = default,
            string url = default,
            string sortKey = default,
            bool? isDefault = default,
            IReadOnlyList<string>? categories = default,
            ClassificationInfoData classification = default,
            visualPropertiesData visualProperties = default)
        {
            this.__typename = __typename ?? throw new ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            SortKey = sortKey;
            IsDefault = isDefault;
            Categories = categories;
            Classification = classification;
            VisualProperties = visualProperties;
        }

        public string __typename { get; }

        public string Id { get; }

        public string Name { get; }

        public string Url { get; }

        public string SortKey { get; }

        public bool? IsDefault { get; }

        public IReadOnlyList<string>? Categories { get; }

        public ClassificationInfoData Classification { get; }

        public visualPropertiesData VisualProperties { get; }
    }
}
