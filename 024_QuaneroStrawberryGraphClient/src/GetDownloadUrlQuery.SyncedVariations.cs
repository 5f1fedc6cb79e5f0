#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// The older form of GetDownloadUrl (GetDownloadUrlQuery.cs): signed links read from getSyncedVariations for a
    /// SyncedVariationsInput. It runs through the same operation object and result as the newer getDownloadUrl form;
    /// the builder fills whichever root field came back.
    /// </summary>
    public partial class GetDownloadUrlResult
    {
        /// <summary>
        /// This passes getDownloadUrl to the one-argument constructor first and then stores
        /// getSyncedVariations, so one result can carry both root fields.
        /// </summary>
        public GetDownloadUrlResult(IGetDownloadUrl_GetDownloadUrl? getDownloadUrl, IGetDownloadUrl_GetSyncedVariations? getSyncedVariations)
            : this(getDownloadUrl)
        {
            // The ! stores a null argument unchanged and nothing checks it, so GetSyncedVariations
            // is null whenever the caller passed none.
            GetSyncedVariations = getSyncedVariations!;
        }

        /// <summary>
        /// The null! initializer only satisfies nullable analysis. A result built without the
        /// two-argument constructor keeps null here even though the type is non-nullable.
        /// </summary>
        public IGetDownloadUrl_GetSyncedVariations GetSyncedVariations { get; } = null!;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_VariationConnection : IGetDownloadUrl_GetSyncedVariations
    {
        public GetDownloadUrl_GetSyncedVariations_VariationConnection(global::System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetSyncedVariations_Nodes> nodes)
        {
            Nodes = nodes;
        }

        /// <summary>
        /// Holds the caller's list reference exactly as passed, with no null check.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetSyncedVariations_Nodes> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_Nodes_InventoryDesktopVariation : IGetDownloadUrl_GetSyncedVariations_Nodes
    {
        /// <summary>
        /// The four variation classes have the same shape. Only __typename, stored as received,
        /// tells which GraphQL type a node came from.
        /// </summary>
        public GetDownloadUrl_GetSyncedVariations_Nodes_InventoryDesktopVariation(string __typename, string md5, global::System.Uri signedUrl)
        {
            this.__typename = __typename;
            Md5 = md5;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public string Md5 { get; }

        /// <summary>
        /// This is typed as Uri, so any parsing of the link text happens before construction.
        /// </summary>
        public global::System.Uri SignedUrl { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_Nodes_InventoryWebVariation : IGetDownloadUrl_GetSyncedVariations_Nodes
    {
        public GetDownloadUrl_GetSyncedVariations_Nodes_InventoryWebVariation(string __typename, string md5, global::System.Uri signedUrl)
        {
            this.__typename = __typename;
            Md5 = md5;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public global::System.Uri SignedUrl { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_Nodes_ImportedDesktopVariation : IGetDownloadUrl_GetSyncedVariations_Nodes
    {
        public GetDownloadUrl_GetSyncedVariations_Nodes_ImportedDesktopVariation(string __typename, string md5, global::System.Uri signedUrl)
        {
            this.__typename = __typename;
            Md5 = md5;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public global::System.Uri SignedUrl { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_Nodes_ImportedWebVariation : IGetDownloadUrl_GetSyncedVariations_Nodes
    {
        public GetDownloadUrl_GetSyncedVariations_Nodes_ImportedWebVariation(string __typename, string md5, global::System.Uri signedUrl)
        {
            this.__typename = __typename;
            Md5 = md5;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public global::System.Uri SignedUrl { get; }
    }
}
