// Result interfaces the generated classes, factories and mappers refer to; each concrete
// interface carries the fields of its class, each base interface the fields its variants share.
#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IActivateFamily_ActivateFamily_Families_Nodes
    {
        /// <summary>
        /// The Family, Style and Variation nodes of ActivateFamily each have their own interface. A
        /// value from this operation cannot be passed where another operation's node type is
        /// expected, even when the fields match.
        /// </summary>
        IActivateFamily_ActivateFamily_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        IActivateFamily_ActivateFamily_Families_Nodes_Styles Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes
    {
        string Id { get; }

        IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Md5 is declared non-null for variations returned by the activate operations. The
        /// deactivate counterparts declare it nullable, so code shared between the two must handle
        /// null.
        /// </summary>
        IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        string Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IActivateStyle_ActivateStyle_Styles_Nodes
    {
        IActivateStyle_ActivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        IActivateStyle_ActivateStyle_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes
    {
        IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        string Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// This node has no Id. Md5 is the only field besides ActivatedStatus that can tie it back
        /// to a variation.
        /// </summary>
        IActivateVariation_ActivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes
    {
        IDeactivateFamilies_DeactivateFamilies_Families_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes
    {
        string Id { get; }

        IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes
    {
        IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        string Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IDeactivateStyle_DeactivateStyle_Styles_Nodes
    {
        IDeactivateStyle_DeactivateStyle_Styles_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes
    {
        IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        string Id { get; }

        /// <summary>
        /// Md5 is nullable here, unlike on the ActivateStyle variation node. Check for null before
        /// using it as a key or comparing it.
        /// </summary>
        string? Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes
    {
        IDeactivateVariation_DeactivateVariation_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }

        /// <summary>
        /// This Md5 is nullable, like DeactivateStyle's. With no Id on this node, a null Md5 leaves
        /// nothing to match the variation on.
        /// </summary>
        string? Md5 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes
    {
        /// <summary>
        /// Only Id is selected at the family and style levels. The four numbered variation node
        /// interfaces below each carry Md5 and PsName, but they are distinct types and not
        /// interchangeable.
        /// </summary>
        string Id { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes
    {
        string Id { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_1
    {
        /// <summary>
        /// This has the same single field as the unsuffixed style node, but it is a separate type.
        /// </summary>
        string Id { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        string Md5 { get; }

        string PsName { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1
    {
        string Md5 { get; }

        string PsName { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        string Md5 { get; }

        string PsName { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFamilyFontVariations_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_3
    {
        string Md5 { get; }

        string PsName { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation_2 : IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation_1 : IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_1
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetFontProjectDetails_GetAsset
    {
        /// <summary>
        /// AccessIds is declared non-null, so an asset without ids is expected as an empty list
        /// rather than null.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::System.Int32> AccessIds { get; }

        AssetType AssetType { get; }

        IGetFontProjectDetails_GetAsset_CreatedBy CreatedBy { get; }

        /// <summary>
        /// global::System.String is the same type as string. The differing spelling has no effect.
        /// </summary>
        global::System.String Id { get; }

        global::System.String Name { get; }

        IGetFontProjectDetails_GetAsset_Settings Settings { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo_PageInfoWithCursor : IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo
    {
        /// <summary>
        /// After is an int, not an opaque string cursor. HasNextPage and PageSize sit beside it on
        /// this variant only.
        /// </summary>
        bool HasNextPage { get; }

        int PageSize { get; }

        int After { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_VariationConnectionWithCursor : IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor
    {
        int TotalCount { get; }

        /// <summary>
        /// PageInfo is typed as the base PageInfo interface. HasNextPage, PageSize and After are
        /// reachable only after a type test for the PageInfoWithCursor variant.
        /// </summary>
        IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_PageInfo PageInfo { get; }

        IReadOnlyList<IGetSyncedVariationsWithCursor_GetSyncedVariationsWithCursor_Nodes> Nodes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry : IGetVariationsMetaData_GetFamilies_Nodes_Foundry
    {
        /// <summary>
        /// InventoryFamily.Foundry is typed as the base Foundry interface, so reading Name needs a
        /// type test for this variant first.
        /// </summary>
        string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_ImportedFamily : IGetVariationsMetaData_GetFamilies_Nodes
    {
        /// <summary>
        /// Value1 to Value3 are untyped and nullable. Callers must type-test before use.
        /// </summary>
        object? Value1 { get; }

        object? Value2 { get; }

        object? Value3 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_InventoryFamily : IGetVariationsMetaData_GetFamilies_Nodes
    {
        string Id { get; }

        string Name { get; }

        /// <summary>
        /// Both Foundry and Styles may be null. Styles uses the _1 connection type, not the one
        /// ImportedStyle nodes sit under.
        /// </summary>
        IGetVariationsMetaData_GetFamilies_Nodes_Foundry? Foundry { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_1? Styles { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus_AccessRequestStatus : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus
    {
        /// <summary>
        /// Accesses is declared non-null even when IsAccessRequested is null.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<BYOFFontAccess> Accesses { get; }

        /// <summary>
        /// This is tri-state. Null is a distinct value from false and is lost if collapsed into it.
        /// </summary>
        bool? IsAccessRequested { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification
    {
        /// <summary>
        /// Weight is an int while Stretch and Style are strings. The _1 variant below has the same
        /// three fields under a separate type.
        /// </summary>
        int Weight { get; }

        string Stretch { get; }

        string Style { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo_1 : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1
    {
        int Weight { get; }

        string Stretch { get; }

        string Style { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes
    {
        /// <summary>
        /// Imported styles use the unsuffixed Classification and Variations types. They are the
        /// only style nodes with AccessRequestStatus.
        /// </summary>
        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification Classification { get; }

        string Id { get; }

        string Name { get; }

        bool? IsVariable { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? AccessRequestStatus { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations? Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1 : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1
    {
        /// <summary>
        /// This variant implements the _1 style node base, yet it reuses the unsuffixed
        /// Classification, AccessRequestStatus and Variations types of ImportedStyle.
        /// </summary>
        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification Classification { get; }

        string Id { get; }

        string Name { get; }

        bool? IsVariable { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? AccessRequestStatus { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations? Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes
    {
        /// <summary>
        /// Inventory styles use the _1 Classification and Variations types and carry no
        /// AccessRequestStatus.
        /// </summary>
        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        string Id { get; }

        string Name { get; }

        bool? IsVariable { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1? Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1
    {
        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        string Id { get; }

        string Name { get; }

        bool? IsVariable { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1? Variations { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// Only Id and Name are non-null. Every other field, Md5 included, may be null. This
        /// variant lacks the typographic names, VariationIdentifier and VersionSequence that the
        /// inventory desktop variation has.
        /// </summary>
        string Id { get; }

        string? PimId { get; }

        string Name { get; }

        string? Md5 { get; }

        string? PsName { get; }

        string? FontSenseId { get; }

        string? Format { get; }

        string? Version { get; }

        int? GlyphCount { get; }

        string? Variety { get; }

        string? UpgradeNote { get; }

        string? MaterialNumber { get; }

        bool? IsCustom { get; }

        global::System.Guid? GlobalCustomerId { get; }

        string? Channel { get; }

        global::System.DateTimeOffset? ExpiryDate { get; }

        bool? IsUnavailable { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedWebVariation : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
        /// <summary>
        /// This is the same shape as ImportedDesktopVariation plus TypographicSubFamilyName,
        /// TypographyFamilyName, VariationIdentifier and VersionSequence. Id and Name remain the
        /// only non-null fields.
        /// </summary>
        string Id { get; }

        string? PimId { get; }

        string Name { get; }

        string? Md5 { get; }

        string? PsName { get; }

        string? FontSenseId { get; }

        string? Format { get; }

        string? Version { get; }

        int? GlyphCount { get; }

        string? Variety { get; }

        string? UpgradeNote { get; }

        string? MaterialNumber { get; }

        bool? IsCustom { get; }

        global::System.Guid? GlobalCustomerId { get; }

        string? TypographicSubFamilyName { get; }

        string? TypographyFamilyName { get; }

        string? Channel { get; }

        global::System.DateTimeOffset? ExpiryDate { get; }

        global::System.Guid? VariationIdentifier { get; }

        int? VersionSequence { get; }

        bool? IsUnavailable { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryWebVariation : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations
    {
        /// <summary>
        /// Neither the list nor its elements are nullable here, unlike StyleConnection.Nodes. Nodes
        /// may be web variations, whose interfaces add no fields, so only base members can be read
        /// from them.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes> Nodes { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo PageInfo { get; }

        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_VariationConnection_1 : IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1
    {
        global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_1> Nodes { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_PageInfo_1 PageInfo { get; }

        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo : IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo
    {
        /// <summary>
        /// This is page-number paging through PageNum and PageSize, unlike the int After cursor of
        /// GetSyncedVariationsWithCursor.
        /// </summary>
        int PageNum { get; }

        int PageSize { get; }

        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1 : IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1
    {
        int PageNum { get; }

        int PageSize { get; }

        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection : IGetVariationsMetaData_GetFamilies_Nodes_Styles
    {
        /// <summary>
        /// Elements of this list may be null, so iterate with a null check. The _1 connection below
        /// has the same rule.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes?> Nodes { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo PageInfo { get; }

        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1 : IGetVariationsMetaData_GetFamilies_Nodes_Styles_1
    {
        global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1?> Nodes { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1 PageInfo { get; }

        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface IGetVariationsMetaData_GetFamilies_PageInfo_PageInfo : IGetVariationsMetaData_GetFamilies_PageInfo
    {
        int PageNum { get; }

        int PageSize { get; }

        bool HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial interface ISaveDocumentMetadata_SaveDocumentMetadata_Errors_ErrorDetail : ISaveDocumentMetadata_SaveDocumentMetadata_Errors
    {
        string Code { get; }

        /// <summary>
        /// Field is nullable, so an error need not name an input field. Code and Message are
        /// declared non-null.
        /// </summary>
        string? Field { get; }

        string Message { get; }
    }
}
