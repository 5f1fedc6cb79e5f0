#pragma warning disable

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedStyleData
        : global::StrawberryShake.ITypeSystemData
        , IStyleData
    {
        public ImportedStyleData(
            string __typename,
            string? id = default,
            string? name = default,
            string? url = default,
            global::System.Collections.Generic.IReadOnlyList<string?>? categories = default,
            ClassificationInfoData? classification = default,
            visualPropertiesData? visualProperties = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Categories = categories;
            Classification = classification;
            VisualProperties = visualProperties;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public string? Url { get; }

        public global::System.Collections.Generic.IReadOnlyList<string?>? Categories { get; }

        public ClassificationInfoData? Classification { get; }

        public visualPropertiesData? VisualProperties { get; }
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ClassificationInfoData
    {
        public ClassificationInfoData(
            string __typename,
            string? stretch = default,
            int? weight = default,
            string? style = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Stretch = stretch;
            Weight = weight;
            Style = style;
        }

        public string __typename { get; }

        public string? Stretch { get; }

        public int? Weight { get; }

        public string? Style { get; }
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class visualPropertiesData
    {
        public visualPropertiesData(
            string __typename,
            int? width = default,
            double? xHeight = default,
            double? weight = default,
            int? slant = default,
            double? contrast = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Width = width;
            XHeight = xHeight;
            Weight = weight;
            Slant = slant;
            Contrast = contrast;
        }

        public string __typename { get; }

        public int? Width { get; }

        public double? XHeight { get; }

        public double? Weight { get; }

        public int? Slant { get; }

        public double? Contrast { get; }
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class VariationConnectionData
        : IPaginationData
    {
        public VariationConnectionData(
            string __typename,
            global::System.Collections.Generic.IReadOnlyList<IVariationData?>? nodes = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
        }

        public string __typename { get; }

        public global::System.Collections.Generic.IReadOnlyList<IVariationData?>? Nodes { get; }
    }
}

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GraphStrawberryClientStoreAccessor : global::StrawberryShake.IStoreAccessor
    {
        public global::StrawberryShake.IOperationStore OperationStore =>
            throw new global::System.NotSupportedException("OperationStore is not supported in store less mode");

        public global::StrawberryShake.IEntityStore EntityStore =>
            throw new global::System.NotSupportedException("EntityStore is not supported in store less mode");

        public global::StrawberryShake.IEntityIdSerializer EntityIdSerializer =>
            throw new global::System.NotSupportedException("EntityIdSerializer is not supported in store less mode");

        public global::StrawberryShake.IOperationRequestFactory GetOperationRequestFactory(
            global::System.Type resultType) =>
            throw new global::System.NotSupportedException("GetOperationRequestFactory is not supported in store less mode");

        public global::StrawberryShake.IOperationResultDataFactory GetOperationResultDataFactory(
            global::System.Type resultType) =>
            throw new global::System.NotSupportedException("GetOperationResultDataFactory is not supported in store less mode");
    }
}
