#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// The operations the client sends besides the three declared in IGraphStrawberryClient.cs.
    /// </summary>
    public partial interface IGraphStrawberryClient
    {
        /// <summary>
        /// These members are getter-only, so consumers can read the operation objects but cannot
        /// replace them through this interface.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation ActivateFamily { get; }

        global::Quanero.Strawberry.GraphClient.IActivateStyleMutation ActivateStyle { get; }

        global::Quanero.Strawberry.GraphClient.IActivateVariationMutation ActivateVariation { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation DeactivateFamilies { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation DeactivateStyle { get; }

        global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation DeactivateVariation { get; }

        global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery GetDocumentMetadata { get; }

        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery GetFamilyFontVariations { get; }

        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery GetFamilyVariationAssets { get; }

        global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery GetFontBridgeDownloadUrls { get; }

        global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery GetFontDifference { get; }

        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery GetFontProjectAllStyles { get; }

        global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery GetFontProjectDetails { get; }

        global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery GetProfileData { get; }

        global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery GetProjectByDocumentId { get; }

        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery GetProjectManagementStatus { get; }

        global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery GetSimilarFonts { get; }

        /// <summary>
        /// Returns the getSyncedVariations query object. It is separate from
        /// GetDownloadUrlResult.GetSyncedVariations, which holds a result.
        /// </summary>
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery GetSyncedVariations { get; }

        global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery GetUserAssets { get; }

        global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery GetUserFontList { get; }

        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery GetVariationsMetaData { get; }

        global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation RequestFontAccess { get; }

        global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation SaveDocumentMetadata { get; }    }
}

