namespace Quanero.Strawberry.GraphClient;

/// <summary>
/// The remaining operations of the client, each injected as its own query or mutation object.
/// </summary>
public partial class GraphStrawberryClient
{
    /// <summary>
    /// Each field is assigned exactly once, in the constructor below, and is never null once that
    /// constructor returns.
    /// </summary>
    private readonly global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation _activateFamily;
    private readonly global::Quanero.Strawberry.GraphClient.IActivateStyleMutation _activateStyle;
    private readonly global::Quanero.Strawberry.GraphClient.IActivateVariationMutation _activateVariation;
    private readonly global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation _deactivateFamilies;
    private readonly global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation _deactivateStyle;
    private readonly global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation _deactivateVariation;
    private readonly global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery _getDocumentMetadata;
    private readonly global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery _getFamilyFontVariations;
    private readonly global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery _getFamilyVariationAssets;
    private readonly global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery _getFontBridgeDownloadUrls;
    private readonly global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery _getFontDifference;
    private readonly global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery _getFontProjectAllStyles;
    private readonly global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery _getFontProjectDetails;
    private readonly global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery _getProfileData;
    private readonly global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery _getProjectByDocumentId;
    private readonly global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery _getProjectManagementStatus;
    private readonly global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery _getSimilarFonts;
    private readonly global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery _getSyncedVariations;
    private readonly global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery _getUserAssets;
    private readonly global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery _getUserFontList;
    private readonly global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery _getVariationsMetaData;
    private readonly global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation _requestFontAccess;
    private readonly global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation _saveDocumentMetadata;

    /// <summary>
    /// Parameters are positional. The first three go to the chained constructor, which runs before
    /// any of the null checks below, and the rest map one-to-one onto the fields. Adding an
    /// operation means adding a parameter, a field, a check and a property, all kept in step.
    /// </summary>
    public GraphStrawberryClient(
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery getDownloadUrl,
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery getSyncedVariationsForThinClientWithCursor,
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery getSyncedVariationsWithCursor,
        global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation activateFamily,
        global::Quanero.Strawberry.GraphClient.IActivateStyleMutation activateStyle,
        global::Quanero.Strawberry.GraphClient.IActivateVariationMutation activateVariation,
        global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation deactivateFamilies,
        global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation deactivateStyle,
        global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation deactivateVariation,
        global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery getDocumentMetadata,
        global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery getFamilyFontVariations,
        global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery getFamilyVariationAssets,
        global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery getFontBridgeDownloadUrls,
        global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery getFontDifference,
        global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery getFontProjectAllStyles,
        global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery getFontProjectDetails,
        global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery getProfileData,
        global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery getProjectByDocumentId,
        global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery getProjectManagementStatus,
        global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery getSimilarFonts,
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery getSyncedVariations,
        global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery getUserAssets,
        global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery getUserFontList,
        global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery getVariationsMetaData,
        global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation requestFontAccess,
        global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation saveDocumentMetadata)
        : this(getDownloadUrl, getSyncedVariationsForThinClientWithCursor, getSyncedVariationsWithCursor)
    {
        // Checks run in parameter order and stop at the first null. For example, if both
        // getSimilarFonts and getUserAssets are null, the ArgumentNullException names
        // getSimilarFonts and no client is created. The throw sits in the same expression as the
        // assignment, so no field can be left unset.
        _activateFamily = activateFamily ?? throw new global::System.ArgumentNullException(nameof(activateFamily));
        _activateStyle = activateStyle ?? throw new global::System.ArgumentNullException(nameof(activateStyle));
        _activateVariation = activateVariation ?? throw new global::System.ArgumentNullException(nameof(activateVariation));
        _deactivateFamilies = deactivateFamilies ?? throw new global::System.ArgumentNullException(nameof(deactivateFamilies));
        _deactivateStyle = deactivateStyle ?? throw new global::System.ArgumentNullException(nameof(deactivateStyle));
        _deactivateVariation = deactivateVariation ?? throw new global::System.ArgumentNullException(nameof(deactivateVariation));
        _getDocumentMetadata = getDocumentMetadata ?? throw new global::System.ArgumentNullException(nameof(getDocumentMetadata));
        _getFamilyFontVariations = getFamilyFontVariations ?? throw new global::System.ArgumentNullException(nameof(getFamilyFontVariations));
        _getFamilyVariationAssets = getFamilyVariationAssets ?? throw new global::System.ArgumentNullException(nameof(getFamilyVariationAssets));
        _getFontBridgeDownloadUrls = getFontBridgeDownloadUrls ?? throw new global::System.ArgumentNullException(nameof(getFontBridgeDownloadUrls));
        _getFontDifference = getFontDifference ?? throw new global::System.ArgumentNullException(nameof(getFontDifference));
        _getFontProjectAllStyles = getFontProjectAllStyles ?? throw new global::System.ArgumentNullException(nameof(getFontProjectAllStyles));
        _getFontProjectDetails = getFontProjectDetails ?? throw new global::System.ArgumentNullException(nameof(getFontProjectDetails));
        _getProfileData = getProfileData ?? throw new global::System.ArgumentNullException(nameof(getProfileData));
        _getProjectByDocumentId = getProjectByDocumentId ?? throw new global::System.ArgumentNullException(nameof(getProjectByDocumentId));
        _getProjectManagementStatus = getProjectManagementStatus ?? throw new global::System.ArgumentNullException(nameof(getProjectManagementStatus));
        _getSimilarFonts = getSimilarFonts ?? throw new global::System.ArgumentNullException(nameof(getSimilarFonts));
        _getSyncedVariations = getSyncedVariations ?? throw new global::System.ArgumentNullException(nameof(getSyncedVariations));
        _getUserAssets = getUserAssets ?? throw new global::System.ArgumentNullException(nameof(getUserAssets));
        _getUserFontList = getUserFontList ?? throw new global::System.ArgumentNullException(nameof(getUserFontList));
        _getVariationsMetaData = getVariationsMetaData ?? throw new global::System.ArgumentNullException(nameof(getVariationsMetaData));
        _requestFontAccess = requestFontAccess ?? throw new global::System.ArgumentNullException(nameof(requestFontAccess));
        // Once this line completes, all twenty-three operation fields hold non-null objects.
        _saveDocumentMetadata = saveDocumentMetadata ?? throw new global::System.ArgumentNullException(nameof(saveDocumentMetadata));
    }

    /// <summary>
    /// Each getter returns the injected object itself, the same instance on every read. There is no
    /// setter, so an operation cannot be replaced after construction.
    /// </summary>
    public global::Quanero.Strawberry.GraphClient.IActivateFamilyMutation ActivateFamily => _activateFamily;

    public global::Quanero.Strawberry.GraphClient.IActivateStyleMutation ActivateStyle => _activateStyle;

    public global::Quanero.Strawberry.GraphClient.IActivateVariationMutation ActivateVariation => _activateVariation;

    public global::Quanero.Strawberry.GraphClient.IDeactivateFamiliesMutation DeactivateFamilies => _deactivateFamilies;

    public global::Quanero.Strawberry.GraphClient.IDeactivateStyleMutation DeactivateStyle => _deactivateStyle;

    public global::Quanero.Strawberry.GraphClient.IDeactivateVariationMutation DeactivateVariation => _deactivateVariation;

    public global::Quanero.Strawberry.GraphClient.IGetDocumentMetadataQuery GetDocumentMetadata => _getDocumentMetadata;

    public global::Quanero.Strawberry.GraphClient.IGetFamilyFontVariationsQuery GetFamilyFontVariations => _getFamilyFontVariations;

    public global::Quanero.Strawberry.GraphClient.IGetFamilyVariationAssetsQuery GetFamilyVariationAssets => _getFamilyVariationAssets;

    public global::Quanero.Strawberry.GraphClient.IGetFontBridgeDownloadUrlsQuery GetFontBridgeDownloadUrls => _getFontBridgeDownloadUrls;

    public global::Quanero.Strawberry.GraphClient.IGetFontDifferenceQuery GetFontDifference => _getFontDifference;

    public global::Quanero.Strawberry.GraphClient.IGetFontProjectAllStylesQuery GetFontProjectAllStyles => _getFontProjectAllStyles;

    public global::Quanero.Strawberry.GraphClient.IGetFontProjectDetailsQuery GetFontProjectDetails => _getFontProjectDetails;

    public global::Quanero.Strawberry.GraphClient.IGetProfileDataQuery GetProfileData => _getProfileData;

    public global::Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdQuery GetProjectByDocumentId => _getProjectByDocumentId;

    public global::Quanero.Strawberry.GraphClient.IGetProjectManagementStatusQuery GetProjectManagementStatus => _getProjectManagementStatus;

    public global::Quanero.Strawberry.GraphClient.IGetSimilarFontsQuery GetSimilarFonts => _getSimilarFonts;

    /// <summary>
    /// This is the getSyncedVariations query object, not the result field of the same name on
    /// GetDownloadUrlResult.
    /// </summary>
    public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsQuery GetSyncedVariations => _getSyncedVariations;

    public global::Quanero.Strawberry.GraphClient.IGetUserAssetsQuery GetUserAssets => _getUserAssets;

    public global::Quanero.Strawberry.GraphClient.IGetUserFontListQuery GetUserFontList => _getUserFontList;

    public global::Quanero.Strawberry.GraphClient.IGetVariationsMetaDataQuery GetVariationsMetaData => _getVariationsMetaData;

    public global::Quanero.Strawberry.GraphClient.IRequestFontAccessMutation RequestFontAccess => _requestFontAccess;

    public global::Quanero.Strawberry.GraphClient.ISaveDocumentMetadataMutation SaveDocumentMetadata => _saveDocumentMetadata;
}
