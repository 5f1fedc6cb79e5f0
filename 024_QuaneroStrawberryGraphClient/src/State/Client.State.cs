/*
 * Declares internal interfaces that give each field of an input type its own Is…Set flag, and
 * public interfaces that expose only a __typename string. A flag tells a field that was never
 * assigned apart from one assigned null or a default value. Flags are independent, so any subset
 * of an input's fields can be reported as assigned. The __typename interfaces carry the GraphQL
 * type name of a returned object, which identifies its concrete schema type when several types
 * share one shape.
 */
namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IActivateFamilyInputInfo
    {
        bool IsActivationTypeSet { get; }

        bool IsFamilyIdsSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IActivateStyleInputInfo
    {
        bool IsActivationTypeSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }

        bool IsStyleIdsSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IActivateStyleWithMd5InputInfo
    {
        /// <summary>
        /// Unlike IActivateStyleInputInfo, this input flags a single style id paired with one Md5
        /// rather than lists of style or list ids.
        /// </summary>
        bool IsMd5Set { get; }

        bool IsStyleIdSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IActivateVariationInputInfo
    {
        bool IsActivationTypeSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }

        /// <summary>
        /// Activation flags a Variations field here, whereas IDeactivateVariationInputInfo flags
        /// Md5s in the same position.
        /// </summary>
        bool IsVariationsSet { get; }
    }

    /// <summary>
    /// Represents the metadata of an object
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IAssetData
    {
        /// <summary>
        /// Holds the GraphQL __typename, the name of the object's concrete schema type as returned
        /// by the server.
        /// </summary>
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IDateRangeInputInfo
    {
        /// <summary>
        /// Both the EndDate/StartDate pair and the From/To pair have flags, so either pair can be
        /// reported as assigned independently of the other.
        /// </summary>
        bool IsEndDateSet { get; }

        bool IsFromSet { get; }

        bool IsStartDateSet { get; }

        bool IsToSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IDeactivateFamiliesInputInfo
    {
        /// <summary>
        /// Deactivation inputs mirror the activation ones but flag a DeactivationType instead of an
        /// ActivationType.
        /// </summary>
        bool IsDeactivationTypeSet { get; }

        bool IsFamilyIdsSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IDeactivateStyleInputInfo
    {
        bool IsDeactivationTypeSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }

        bool IsStyleIdsSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IDeactivateVariationInputInfo
    {
        bool IsDeactivationTypeSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }

        /// <summary>
        /// Variations are deactivated by Md5s, where IActivateVariationInputInfo uses a Variations
        /// field.
        /// </summary>
        bool IsMd5sSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IDocumentMetadataFontInfoInputInfo
    {
        /// <summary>
        /// Each of the nine font-info fields has its own flag, and unlike most interfaces here they
        /// are not listed alphabetically.
        /// </summary>
        bool IsPsNameSet { get; }

        bool IsFontSenseIdSet { get; }

        bool IsMd5Set { get; }

        bool IsFamilyNameSet { get; }

        bool IsVersionSet { get; }

        bool IsFormatSet { get; }

        /// <summary>
        /// This is the flag for a field named Is3pf; the doubled prefix comes from prepending Is to
        /// that field's name.
        /// </summary>
        bool IsIs3pfSet { get; }

        bool IsCustomerIdSet { get; }

        bool IsStyleIdSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IFacetInputInfo
    {
        bool IsTypeSet { get; }

        bool IsValuesSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IFamilyInputInfo
    {
        /// <summary>
        /// Thirteen independent flags, so a family input can be reported as assigned by ids, names,
        /// hashes, url or any mix of them.
        /// </summary>
        bool IsAllVersionsSet { get; }

        bool IsFontSenseIdsSet { get; }

        bool IsIdsSet { get; }

        bool IsListIdsSet { get; }

        bool IsListTypeSet { get; }

        bool IsMd5HashesSet { get; }

        bool IsNameSet { get; }

        bool IsPaginationSet { get; }

        bool IsProjectIdsSet { get; }

        bool IsPsNamesSet { get; }

        bool IsReturnAllVariationsSet { get; }

        bool IsStylesSet { get; }

        bool IsUrlSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IFontDifferenceInputInfo
    {
        /// <summary>
        /// The whole input reduces to one flag, for its Pairs field.
        /// </summary>
        bool IsPairsSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IFontDifferenceMd5PairInfo
    {
        /// <summary>
        /// From and to hashes are flagged separately, so a pair can report that only one side was
        /// assigned.
        /// </summary>
        bool IsFromMd5Set { get; }

        bool IsToMd5Set { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IGetAssetInputInfo
    {
        /// <summary>
        /// Sixteen flags; AssetId, AssetType, ChildAssetTypes, Facets, FamilyId, Flatten,
        /// IncludeAllStyles, IncludeFacets and Query appear here but not in IGetAssetsInputInfo.
        /// </summary>
        bool IsAssetIdSet { get; }

        bool IsAssetTypeSet { get; }

        bool IsChildAssetTypesSet { get; }

        bool IsCreatedBySet { get; }

        bool IsCreatedDateRangeSet { get; }

        bool IsFacetsSet { get; }

        bool IsFamilyIdSet { get; }

        bool IsFlattenSet { get; }

        bool IsIncludeAllStylesSet { get; }

        bool IsIncludeFacetsSet { get; }

        bool IsPaginationSet { get; }

        bool IsQuerySet { get; }

        bool IsSearchTermSet { get; }

        bool IsSharingTypeSet { get; }

        bool IsSortSet { get; }

        bool IsUpdatedDateRangeSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IGetAssetsInputInfo
    {
        /// <summary>
        /// Fifteen flags; this input adds access rights, asset level, status, types and expiry or
        /// last-accessed ranges beyond the fields it shares with IGetAssetInputInfo.
        /// </summary>
        bool IsAccessRightsSet { get; }

        bool IsAllowFontAdditionsByCollaboratorsSet { get; }

        bool IsAssetIdsSet { get; }

        bool IsAssetLevelSet { get; }

        bool IsCreatedBySet { get; }

        bool IsCreatedDateRangeSet { get; }

        bool IsExpiryDateRangeSet { get; }

        bool IsLastAccessedDateRangeSet { get; }

        bool IsPaginationSet { get; }

        bool IsSearchTermSet { get; }

        bool IsSharingTypeSet { get; }

        bool IsSortSet { get; }

        bool IsStatusSet { get; }

        bool IsTypesSet { get; }

        bool IsUpdatedDateRangeSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IGetDownloadUrlInputInfo
    {
        bool IsTypeSet { get; }

        bool IsMd5sSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IGetMyLibraryFamiliesInputInfo
    {
        /// <summary>
        /// IsIncludeFacetsSet is kept apart from IsFacetsSet, so whether facets were asked for and
        /// which facet values were given are tracked separately.
        /// </summary>
        bool IsAssetIdSet { get; }

        bool IsFacetsSet { get; }

        bool IsIncludeFacetsSet { get; }

        bool IsQuerySet { get; }

        bool IsSortSet { get; }

        bool IsPaginationSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IGetVariationInputInfo
    {
        bool IsFilterSet { get; }

        bool IsPaginationSet { get; }

        bool IsSortSet { get; }
    }

    /// <summary>
    /// Represents the metadata of an object
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IIMutationResponseData
    {
        /// <summary>
        /// Like IAssetData, this exposes nothing but the __typename string.
        /// </summary>
        string __typename { get; }
    }

    /// <summary>
    /// Represents the metadata of an object
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface ILibraryAssetData
    {
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public partial interface IPaginationCursorData
    {
        string __typename { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IPaginationInputInfo
    {
        /// <summary>
        /// Limit and Skip are flagged separately, so an input that assigns only one of them can be
        /// told apart from one that assigns both.
        /// </summary>
        bool IsLimitSet { get; }

        bool IsSkipSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IRequestFontAccessInputInfo
    {
        bool IsStyleIdsSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface ISaveDocumentMetadataInputInfo
    {
        bool IsFileIdentifierSet { get; }

        bool IsFontsInfoSet { get; }

        bool IsTypeSet { get; }

        bool IsVersionSet { get; }

        bool IsDocumentProjectIdSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface ISortParamsInputInfo
    {
        bool IsFieldSet { get; }

        bool IsSortOrderSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IStyleInputInfo
    {
        /// <summary>
        /// Id and StyleIds have separate flags, so a single id and a list of ids can each be
        /// reported as assigned, alongside MatchVariation and OnlyDefault.
        /// </summary>
        bool IsIdSet { get; }

        bool IsMatchVariationSet { get; }

        bool IsOnlyDefaultSet { get; }

        bool IsPaginationSet { get; }

        bool IsStyleIdsSet { get; }

        bool IsVariationsSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IVariationFilterInputInfo
    {
        /// <summary>
        /// Md5s and Search each have a flag, so a filter can be reported as assigned by hashes, by
        /// a search value, or both.
        /// </summary>
        bool IsMd5sSet { get; }

        bool IsSearchSet { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IVariationInputInfo
    {
        /// <summary>
        /// Id and Md5 are flagged separately, so a variation can be identified by either one.
        /// </summary>
        bool IsIdSet { get; }

        bool IsMd5Set { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    internal partial interface IVariationSortInputInfo
    {
        bool IsFieldSet { get; }

        /// <summary>
        /// Order here is the counterpart of SortOrder in ISortParamsInputInfo; both pair a sort
        /// field flag with a direction flag.
        /// </summary>
        bool IsOrderSet { get; }
    }
}
