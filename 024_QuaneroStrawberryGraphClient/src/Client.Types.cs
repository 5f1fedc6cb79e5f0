namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Defines the different types of resource
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum ListType
    {
        /// <summary>
        /// Member names mirror the values of the service's schema enum. A hand edit here drifts
        /// from the serializer that maps them, so change the schema and regenerate instead.
        /// </summary>
        Favorite,
        Fontlist,
        Fontproject,
    }

    /// <summary>
    /// _Additional description about whether newly added children of a font list is desired_
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum ImportScope
    {
        /// <summary>
        /// Include all family version and all versions for all styles in list
        /// </summary>
        Global,

        /// <summary>
        /// Include specific family version and all style versions in list
        /// </summary>
        Project,
    }

    /// <summary>
    /// Defines the different types of products
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum ProductType
    {
        /// <summary>
        /// Same rule as ListType: the names follow the schema, so change them only by regenerating.
        /// </summary>
        Agency,
        Digital,
        Enterprise,
    }

    /// <summary>
    /// Defines the different types of project status
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum ProjectStatus
    {
        Archived,
        Draft,
        Published,
        Ready,
    }

    /// <summary>
    /// Defines the different types of resource
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum SharingType
    {
        Personal,
        Withme,
        Withincompany,
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum SortOrder
    {
        Asc,
        Desc,
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public enum VariationSortField
    {
        /// <summary>
        /// Name is the only sort field offered, so every variation sort input has to use it.
        /// </summary>
        Name,
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1
    {
        /// <summary>
        /// Weight is non-nullable while Stretch and Style may be null. Code reading a
        /// classification can rely on Weight but must handle a missing Stretch or Style.
        /// </summary>
        int Weight { get; }

        public string? Stretch { get; }

        public string? Style { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations
    {
        /// <summary>
        /// __typename names the concrete GraphQL type the server returned. The client uses it to
        /// choose which result type to build, so it must stay in the selection.
        /// </summary>
        string __typename { get; }

        /// <summary>
        /// Nodes is paged, so its count is not the total. TotalCount is reported separately, and
        /// PageInfo says whether another page follows.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo PageInfo { get; }

        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1
    {
        /// <summary>
        /// This has the same shape as the type above but is a separate type, because each selection
        /// gets its own generated type. The inventory style fields use this one and the imported
        /// style fields use the other, so the two are not interchangeable.
        /// </summary>
        string __typename { get; }

        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }

        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 PageInfo { get; }

        int TotalCount { get; }
    }

    /// <summary>
    /// Represents the metadata of an object
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        string __typename { get; }
    }

    /// <summary>
    /// Represents the metadata of an object
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo
    {
        /// <summary>
        /// Represents the metadata of an object
        /// </summary>
        string __typename { get; }

        /// <summary>
        /// Represents the current page number
        /// </summary>
        int PageNum { get; }

        /// <summary>
        /// Represents the number of nodes in a page
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Represents whether there a next page or not
        /// </summary>
        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1
    {
        /// <summary>
        /// Represents the metadata of an object
        /// </summary>
        string __typename { get; }

        /// <summary>
        /// Represents the current page number
        /// </summary>
        int PageNum { get; }

        /// <summary>
        /// Represents the number of nodes in a page
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Represents whether there a next page or not
        /// </summary>
        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo
    {
        /// <summary>
        /// Represents the metadata of an object
        /// </summary>
        string __typename { get; }

        /// <summary>
        /// Represents the current page number
        /// </summary>
        int PageNum { get; }

        /// <summary>
        /// Represents the number of nodes in a page
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Represents whether there a next page or not
        /// </summary>
        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1
    {
        /// <summary>
        /// Represents the metadata of an object
        /// </summary>
        string __typename { get; }

        /// <summary>
        /// Represents the current page number
        /// </summary>
        int PageNum { get; }

        /// <summary>
        /// Represents the number of nodes in a page
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Represents whether there a next page or not
        /// </summary>
        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_PageInfo
    {
        /// <summary>
        /// Represents the metadata of an object
        /// </summary>
        string __typename { get; }

        /// <summary>
        /// Represents the current page number
        /// </summary>
        int PageNum { get; }

        /// <summary>
        /// Represents the number of nodes in a page
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Represents whether there a next page or not
        /// </summary>
        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IImportedDesktopVariationFields
    {
        /// <summary>
        /// Id, Name, Md5 and Variety are the only non-nullable members. Every other field may come
        /// back null, including the booleans IsCustom and IsUnavailable, where null is distinct
        /// from false.
        /// </summary>
        string Id { get; }

        string? PimId { get; }

        string Name { get; }

        string Md5 { get; }

        string? PsName { get; }

        string? FontSenseId { get; }

        string? Format { get; }

        string? Version { get; }

        int? GlyphCount { get; }

        string Variety { get; }

        string? UpgradeNote { get; }

        /// <summary>
        /// [PrivateField] | [PublicField]
        /// </summary>
        string? MaterialNumber { get; }

        bool? IsCustom { get; }

        global::System.Guid? GlobalCustomerId { get; }

        string? Channel { get; }

        global::System.DateTimeOffset? ExpiryDate { get; }

        bool? IsUnavailable { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IImportedFamilyFields
    {
        string Id { get; }

        string Name { get; }

        /// <summary>
        /// Styles is a paged connection rather than a plain list, so reading every style of a
        /// family can take more than one page.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IImportedStyleFields
    {
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification Classification { get; }

        string Id { get; }

        string Name { get; }

        bool? IsVariable { get; }

        /// <summary>
        /// [PrivateField]
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus AccessRequestStatus { get; }

        /// <summary>
        /// This uses the unsuffixed variations connection, while the inventory style fields use the
        /// _1 variant.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IInventoryDesktopVariationFields
    {
        /// <summary>
        /// This has the same members as the imported variation fields plus the typographic names
        /// and the [PrivateField] members. The two interfaces are unrelated types, so a value of
        /// one cannot be passed where the other is expected.
        /// </summary>
        string Id { get; }

        string? PimId { get; }

        string Name { get; }

        string Md5 { get; }

        string? PsName { get; }

        string? FontSenseId { get; }

        string? Format { get; }

        string? Version { get; }

        int? GlyphCount { get; }

        string Variety { get; }

        string? UpgradeNote { get; }

        /// <summary>
        /// [PrivateField] | [PublicField]
        /// </summary>
        string? MaterialNumber { get; }

        bool? IsCustom { get; }

        global::System.Guid? GlobalCustomerId { get; }

        string? TypographicSubFamilyName { get; }

        string? TypographyFamilyName { get; }

        string? Channel { get; }

        global::System.DateTimeOffset? ExpiryDate { get; }

        /// <summary>
        /// [PrivateField]
        /// </summary>
        global::System.Guid? VariationIdentifier { get; }

        /// <summary>
        /// [PrivateField]
        /// </summary>
        int? VersionSequence { get; }

        /// <summary>
        /// [PrivateField]
        /// </summary>
        bool? IsUnavailable { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IInventoryFamilyFields
    {
        string Id { get; }

        string Name { get; }

        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Foundry Foundry { get; }

        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_1 Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IInventoryStyleFields
    {
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        string Id { get; }

        string Name { get; }

        bool? IsVariable { get; }

        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1 Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IRequestFontAccessResult
    {
        global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess RequestFontAccess { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IRequestFontAccess_RequestFontAccess
    {
        /// <summary>
        /// The outcome is reported twice: overall through Success and the two counts, and per style
        /// through Results. Each Results entry names its StyleId with its own Success, Status and
        /// Error, so read Results to learn which styles succeeded.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Errors> Errors { get; }

        int FailureCount { get; }

        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IRequestFontAccess_RequestFontAccess_Results> Results { get; }

        bool Success { get; }

        int SuccessCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IRequestFontAccess_RequestFontAccess_Errors
    {
        string Code { get; }

        /// <summary>
        /// Field may be null, so code that groups errors by field needs a bucket for errors without
        /// one.
        /// </summary>
        string? Field { get; }

        string Message { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IRequestFontAccess_RequestFontAccess_Results
    {
        /// <summary>
        /// Status is always present, but Error may be null.
        /// </summary>
        string? Error { get; }

        string Status { get; }

        string StyleId { get; }

        bool Success { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface ISaveDocumentMetadataResult
    {
        global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata SaveDocumentMetadata { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface ISaveDocumentMetadata_SaveDocumentMetadata
    {
        bool Success { get; }

        /// <summary>
        /// These errors have the same Code, Field and Message shape as the font access errors but
        /// are a separate type, so shared error handling needs a mapping between them.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadata_SaveDocumentMetadata_Errors> Errors { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface ISaveDocumentMetadata_SaveDocumentMetadata_Errors
    {
        string Code { get; }

        string? Field { get; }

        string Message { get; }
    }
}
