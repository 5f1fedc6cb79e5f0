/*
 * Contract for a GraphQL client layer that works in terms of input and model types from the
 * contracts namespaces. The two using aliases bind FontDifferenceInput and
 * SaveDocumentMetadataInput to the Contracts.Inputs types. It covers font metadata and lists,
 * download URLs, synced variations, access requests, the user profile, similar fonts, font
 * differences, project and document metadata, and project font activation. Every method returns a
 * Task and accepts an optional CancellationToken, and client exceptions can also be observed
 * through an event.
 */
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Strawberry.GraphClient;
using StrawberryShake;
using FontDifferenceInput = Quanero.GraphQLClient.Contracts.Inputs.FontDifferenceInput;
using SaveDocumentMetadataInput = Quanero.GraphQLClient.Contracts.Inputs.SaveDocumentMetadataInput;

namespace Quanero.GraphQlClient.Interfaces
{
    public interface IGqlClient
    {
        /// <summary>
        /// Handlers are plain Action delegates that receive only the GraphQLClientException, with
        /// no information about which call raised it.
        /// </summary>
        event System.Action<StrawberryShake.GraphQLClientException> OnGraphQLClientException;
        
        Task<IList<Variation>> GetFontMetaData(VariationsInput variationsInput, CancellationToken token = default);
        Task<IList<Variation>> GetFontMetaDataByPsNames(VariationsInput variationsInput, CancellationToken token = default);
        /// <summary>
        /// Takes a PageInfo and returns one together with the variations, so paging state goes in
        /// and out of each call.
        /// </summary>
        Task<(PageInfo pageInfo, IList<Variation> variations)> GetUserFontList(PageInfo pageInfo, CancellationToken token = default);

        /// <summary>
        /// Returns the result dictionary and a nullable Exception together, so a failure can be
        /// reported in the tuple. Values are nullable, so an entry can exist with no URL.
        /// </summary>
        Task<(Dictionary<string, string?> Result, Exception? Error)> GetDownloadUrl(FontDownloadActivationType activationType,
            IList<string> md5s, CancellationToken token = default);

        Task<SyncedVariationsResponse?> GetSyncedVariationsAsync(GetSyncedVariationsRequest request, CancellationToken token = default);

        Task<FontAccessRequestResponse?> GetFontRequestAccessAsync(FontAccessRequestInput requestInput, CancellationToken token = default);
        
        Task<UserProfile?> GetUserProfileAsync(IDictionary<string, string>? headers = null, CancellationToken token = default);
        Task<SimilarFontsResponse?> GetSimilarFontsAsync(SimilarFontsInput input, CancellationToken token = default);
        Task<IList<FontDifferencePair>> GetFontDifferenceAsync(FontDifferenceInput input, CancellationToken token = default);
        /// <summary>
        /// Activation and deactivation of variations return a plain list of strings rather than a
        /// response model.
        /// </summary>
        Task<IList<string>> ActivateVariationAsync(ActivateVariationRequest request, CancellationToken token = default);
        Task<IList<string>> DeactivateVariationAsync(DeactivateVariationRequest request, CancellationToken token = default);

        Task<ProjectDocumentLinkResponse> GetProjectByDocumentIdAsync(string documentId,
            CancellationToken token = default);

        /// <summary>
        /// Returns a plain bool, while GetProjectManagementStatusAsync returns a response object
        /// that may be null.
        /// </summary>
        Task<bool> GetIsProjectManagementEnabledAsync(CancellationToken token = default);
        Task<ProjectManagementStatusResponse?> GetProjectManagementStatusAsync(CancellationToken token = default);
        Task<FontProjectDetailsResponse?> GetFontProjectDetailsAsync(string projectId, CancellationToken token = default);
        Task<FontProjectAllStylesResponse?> GetFontProjectAllStylesAsync(string projectId, CancellationToken token = default);
        Task<DocumentMetadataResponse?> GetDocumentMetadataAsync(DocumentMetadataInput input, CancellationToken token = default);
        Task<SaveDocumentMetadataResponse?> SaveDocumentMetadataAsync(SaveDocumentMetadataInput input, CancellationToken token = default);

        // Activate and deactivate project fonts
        Task<ProjectFontFamilyResponse?> ActivateFamiliesAsync(ActivateFamiliesRequest request, CancellationToken token = default);
        Task<ProjectFontStyleResponse?> ActivateStylesAsync(ActivateStylesRequest request, CancellationToken token = default);
        Task<ProjectFontFamilyResponse?> DeactivateFamiliesAsync(DeactivateFamiliesRequest request, CancellationToken token = default);
        Task<ProjectFontStyleResponse?> DeactivateStylesAsync(DeactivateStylesRequest request, CancellationToken token = default);

        // fetch font variations given family id, style ids and list ids
        Task<IList<ProjectFontVariation>> GetFamilyFontVariationsAsync(IList<string> familyIds, IList<string>? styleIds = null, IList<string>? listIds = null, CancellationToken token = default);

        // fetch md5s from user font list given asset id
        Task<IList<ProjectFontVariation>> GetUserFontListMd5sAsync(string assetId, CancellationToken token = default);

        // fetch md5s from font project given project id
        Task<IList<ProjectFontVariation>> GetFontProjectAllStylesMd5sAsync(string projectId, CancellationToken token = default);
        
        // fetch user asset ids
        Task<List<UserAssetNode>> GetUserAssetIdsAsync(CancellationToken token = default);
        
        // fetch user font project asset ids
        Task<List<UserAssetNode>> GetUserFontProjectAssetIdsAsync(CancellationToken token = default);

        // fetch variation asset ids for given family ids and asset ids
        Task<Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>> GetFamilyVariationAssetsAsync(IList<string> familyIds, IList<string> assetIds, CancellationToken token = default);

    }
}
