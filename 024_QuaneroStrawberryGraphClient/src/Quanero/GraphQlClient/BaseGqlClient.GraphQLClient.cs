/*
 * Implements IGqlClient on top of the StrawberryShake-generated IGraphStrawberryClient, turning
 * Quanero contract inputs into generated GraphQL inputs and mapping results back through
 * StrawberryShakeToQuaneroMapper. Most public methods run inside
 * WithGraphQLClientExceptionEventAsync, which raises OnGraphQLClientException before rethrowing.
 * Large requests are split and paged on the client side. Font metadata lookups are deduplicated,
 * batched by 30 and retried once per failed batch. Family/style/variation lookups walk three
 * nested page levels under a shared request budget. Family and style mutations go out in
 * sequential batches of 100. Three operations bypass the generated client: they POST embedded
 * .graphql text through the named HttpClient and unwrap the data payload by hand with
 * Newtonsoft.Json.
 */
using System.Globalization;
using System.Reflection;
using System.Text;
using Quanero.GraphQlClient.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Quanero.Strawberry.GraphClient;
using Quanero.GraphQLClient.Contracts.Models;
using Newtonsoft.Json;
using StrawberryShake;
using Mapper = Quanero.GraphQLClient.Mappers.StrawberryShakeToQuaneroMapper;
using Quanero.GraphQLClient.Contracts.Inputs;
using FontDifferenceInput = Quanero.GraphQLClient.Contracts.Inputs.FontDifferenceInput;
using SaveDocumentMetadataInput = Quanero.GraphQLClient.Contracts.Inputs.SaveDocumentMetadataInput;

namespace Quanero.GraphQLClient;

/// <summary>
/// Base GraphQL client implementation that wraps IGraphStrawberryClient and delegates to Quanero.GraphQLClient.Mappers.StrawberryShakeToQuaneroMapper
/// </summary>
public class BaseGqlClient : IGqlClient
{
    private readonly ILogger<BaseGqlClient> _logger;
    private readonly IHttpClientFactory _httpClientFactory;
    /// <summary>
    /// Number of identifiers per metadata batch in ProcessBatchedRequestAsync; 65 identifiers
    /// become batches of 30, 30 and 5, each fetched and paged on its own.
    /// </summary>
    private const int BatchSize = 30;
    /// <summary>
    /// Page size sent in FamilyInput for metadata queries; the next skip is computed from the
    /// server's PageNum and PageSize in AppendVariationsFromMetaDataPage, not from this value.
    /// </summary>
    private const int DefaultPaginationLimit = 30;
    /// <summary>
    /// Family IDs per concurrent request in GetFamilyVariationAssetsAsync; 12 families give three
    /// parallel batches of 5, 5 and 2.
    /// </summary>
    private const int FamilyIdBatchSize = 5;
    /// <summary>
    /// Serves several roles at once: the per-batch request cap in
    /// FetchPaginatedVariationsMetaDataAsync and FetchVariationAssetsBatchAsync, the family page
    /// size in GetFamilyFontVariationsAsync, and the family limit sent by
    /// ExecuteVariationAssetsQueryAsync. Changing it changes all of these together.
    /// </summary>
    private const int MaxMetaDataPageRequests = 50;
    /// <summary>
    /// Family and style mutations above this many IDs are split into sequential batches of this
    /// size; 250 IDs go out as 100, 100 and 50.
    /// </summary>
    private const int MutationBatchSize = 100;
    private const int UserAssetsPageSize = 100;
    public BaseGqlClient(
        IHttpClientFactory httpClientFactory,
        IGraphStrawberryClient graphClient,
        ILogger<BaseGqlClient> logger)
    {
        // Kept in a protected property so derived clients can issue generated operations through
        // the same instance.
        GraphClient = graphClient;
        _logger = logger;
        _httpClientFactory = httpClientFactory;
    }

    protected IGraphStrawberryClient GraphClient { get; }

    private void RaiseGraphQLClientException(GraphQLClientException exception)
    {
        OnGraphQLClientException?.Invoke(exception);
    }

    /// <summary>
    /// Raised synchronously inside the catch block before the rethrow, so handlers run on the
    /// failing call's thread; a handler that throws replaces the original exception for the caller.
    /// </summary>
    public event Action<GraphQLClientException>? OnGraphQLClientException;

    /// <summary>
    /// Only GraphQLClientException raises the event; other exceptions, such as the
    /// InvalidOperationException wrappers below or FormatException from Guid.Parse, pass through
    /// silently. StrawberryShake's EnsureNoErrors throws GraphQLClientException, so server errors
    /// checked with it inside this wrapper are reported through the event.
    /// </summary>
    private async Task<T> WithGraphQLClientExceptionEventAsync<T>(Func<Task<T>> action)
    {
        try
        {
            return await action();
        }
        catch (GraphQLClientException exception)
        {
            RaiseGraphQLClientException(exception);
            throw;
        }
    }

    /// <summary>
    /// Looks up variations by MD5 hash: GetFontMetaDataCoreAsync deduplicates and batches the
    /// hashes, and each batch is paged with a FamilyInput whose Skip the pagination loop supplies.
    /// </summary>
    public async Task<IList<Variation>> GetFontMetaData(VariationsInput variationsInput, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(() =>
            GetFontMetaDataCoreAsync(
                variationsInput.Md5s,
                nameof(GetFontMetaData),
                (batch, cancellationToken) =>
                    FetchPaginatedVariationsMetaDataAsync(
                        nameof(GetFontMetaData),
                        skip => new FamilyInput
                        {
                            Md5Hashes = batch.AsReadOnly(),
                            AllVersions = variationsInput.AllVersions,
                            Pagination = new PaginationInput { Limit = DefaultPaginationLimit, Skip = skip }
                        },
                        cancellationToken),
                token));
    }

    /// <summary>
    /// Same pipeline as GetFontMetaData but keyed by PsNames, plus a filter applied to each batch
    /// after all its pages are collected.
    /// </summary>
    public async Task<IList<Variation>> GetFontMetaDataByPsNames(VariationsInput variationsInput, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(() =>
            GetFontMetaDataCoreAsync(
                variationsInput.PsNames,
                nameof(GetFontMetaDataByPsNames),
                (batch, cancellationToken) =>
                    FetchPaginatedVariationsMetaDataAsync(
                        nameof(GetFontMetaDataByPsNames),
                        skip => new FamilyInput
                        {
                            PsNames = batch.AsReadOnly(),
                            AllVersions = variationsInput.AllVersions,
                            Pagination = new PaginationInput { Limit = DefaultPaginationLimit, Skip = skip }
                        },
                        cancellationToken,
                        variations => variations.Where(v =>
                            !string.IsNullOrEmpty(v.PsName) &&
                            batch.Contains(v.PsName, StringComparer.Ordinal)).ToList()),
                token));
    }

    /// <summary>
    /// Shared entry for both metadata lookups. An empty list returns at once with no request and no
    /// log. Duplicates are removed with default, case-sensitive string equality, so "ABC" and "abc"
    /// are both sent. The original count is only used for logging.
    /// </summary>
    private async Task<IList<Variation>> GetFontMetaDataCoreAsync(
        IList<string> identifiers,
        string operationName,
        Func<List<string>, CancellationToken, Task<IList<Variation>>> fetchBatch,
        CancellationToken token)
    {
        if (identifiers.Count == 0)
            return new List<Variation>();

        var uniqueIdentifiers = identifiers.Distinct().ToList();

        return await FetchFontMetaDataBatchedAsync(uniqueIdentifiers, identifiers.Count, operationName, fetchBatch, token);
    }

    private async Task<IList<Variation>> FetchFontMetaDataBatchedAsync(
        List<string> uniqueIdentifiers,
        int originalCount,
        string operationName,
        Func<List<string>, CancellationToken, Task<IList<Variation>>> fetchBatch,
        CancellationToken token)
    {
        // Logging both counts makes deduplication visible: 40 identifiers containing 10 repeats
        // log as 30 unique (originally 40).
        _logger.LogInformation(
            "{OperationName}: Processing {TotalCount} unique identifiers (originally {OriginalCount})",
            operationName,
            uniqueIdentifiers.Count,
            originalCount);

        return await ProcessBatchedRequestAsync(
            uniqueIdentifiers,
            fetchBatch,
            token);
    }

    /// <summary>
    /// Fetches one page of synced variations; paging across pages is left to the caller through
    /// request.After and request.PageSize.
    /// </summary>
    public async Task<SyncedVariationsResponse> GetSyncedVariationsAsync(GetSyncedVariationsRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // After is formatted with the invariant culture so the string sent does not vary with
            // the machine's current culture.
            var result = await GraphClient.GetSyncedVariations.ExecuteAsync(
                request.PageSize,
                request.After.ToString(CultureInfo.InvariantCulture),
                request.IsActive,
                request.Md5s,
                token);
            result.EnsureNoErrors();

            // A missing payload, a missing node list and zero nodes all collapse to an empty
            // Variations list, so the mapper is only called when there is at least one node.
            if (result.Data?.GetSyncedVariations is null ||
                result.Data.GetSyncedVariations.Nodes is null ||
                result.Data.GetSyncedVariations.Nodes.Count == 0)
            {
                return new SyncedVariationsResponse
                {
                    Variations = new List<SyncedVariation>()
                };
            }

            return Mapper.MapGetSyncedVariationsDataToSyncedVariationsResponse(result.Data.GetSyncedVariations);
        });
    }

    public async Task<(PageInfo pageInfo, IList<Variation> variations)> GetUserFontList(
        PageInfo pageInfo,
        CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // PageNumber is treated as 1-based: page 3 with PageSize 20 sends Skip 40 and Limit
            // 20.
            var input = new GetMyLibraryFamiliesInput
            {
                Pagination = new PaginationInput
                {
                    Skip = pageInfo.PageSize * (pageInfo.PageNumber - 1),
                    Limit = pageInfo.PageSize
                }
            };
            var result = await GraphClient.GetUserFontList.ExecuteAsync(input, token);
            result.EnsureNoErrors();

            var data = result.Data?.GetStylesOfAllFontLists;
            var styles = data?.Styles;
            // With no data or no nodes, the requested page number and size are echoed back with
            // HasNextPage false and TotalCount 0.
            if (data is null || styles is null || styles.Nodes is null || styles.Nodes.Count == 0)
            {
                return (
                    new PageInfo
                    {
                        PageNumber = pageInfo.PageNumber,
                        PageSize = pageInfo.PageSize,
                        HasNextPage = false,
                        TotalCount = 0
                    },
                    (IList<Variation>)new List<Variation>()
                );
            }

            var response = Mapper.MapUserFontListDataToVariations(data);
            // A missing mapped PageInfo falls back to a default one; in both cases TotalCount is
            // then overwritten with the styles connection's TotalCount.
            var pi = Mapper.MapPageInfo(styles.PageInfo) ?? new PageInfo();
            pi.TotalCount = styles.TotalCount;

            return (pi, response);
        });
    }

    /// <summary>
    /// Gets download URLs for font files.
    /// </summary>
    public virtual async Task<(Dictionary<string, string?> Result, Exception? Error)> GetDownloadUrl(
        FontDownloadActivationType activationType, IList<string> md5s, CancellationToken token = default)
    {
        // Null or empty input returns an empty dictionary and no error without calling the server.
        if (md5s is null || md5s.Count == 0)
            return ([], null);
        // Duplicate MD5s are collapsed before the request. Every unique MD5 is pre-seeded with a
        // null URL, so the returned dictionary has one key per requested hash even when the server
        // omits some or the call fails.
        var uniqueMd5 = new List<string>();
        uniqueMd5.AddRange(md5s.Distinct());
        IReadOnlyList<string> md5S = uniqueMd5;
        var result = md5S.ToDictionary(md5 => md5, _ => (string?)null);

        try
        {
            var input = new GetDownloadUrlInput
            {
                Type = activationType == FontDownloadActivationType.Service ? ActivationType.Service : ActivationType.Temporary,
                Md5s = md5S
            };

            var data = await GraphClient.GetDownloadUrl.ExecuteAsync(input, token);
            data.EnsureNoErrors();

            if (data.Data?.GetDownloadUrl?.DownloadUrls is not null)
            {
                // Entries without an MD5, or for MD5s that were not requested, are ignored. If the
                // server lists an MD5 twice, the later URL wins. Keys match case-sensitively
                // because the dictionary uses the default comparer.
                foreach (var u in data.Data.GetDownloadUrl.DownloadUrls.Where(x => !string.IsNullOrEmpty(x.Md5) && result.ContainsKey(x.Md5!)))
                {
                    result[u.Md5!] = u.Url;
                }
            }

            return (result, null);
        }
        catch (Exception ex)
        {
            // This method does not use WithGraphQLClientExceptionEventAsync. It catches every
            // exception, cancellation included, and raises the event only for
            // GraphQLClientException. The exception is returned alongside the result instead of
            // being thrown.
            if (ex is GraphQLClientException e)
                RaiseGraphQLClientException(e);

            _logger.LogError(ex,
                "GetDownloadUrl failed for activation type {ActivationType} with {Count} MD5s",
                activationType, md5s.Count);
            // result still holds the null seeds plus any URLs written before the failure, so its
            // keys always match the unique requested MD5s.
            return (result, ex);
        }
    }

    public async Task<FontAccessRequestResponse> GetFontRequestAccessAsync(FontAccessRequestInput requestInput, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // StyleIds are copied into a new read-only list, so later changes to the caller's
            // collection do not reach the generated input.
            var input = new RequestFontAccessInput
            {
                StyleIds = requestInput.StyleIds.ToList().AsReadOnly()
            };

            var result = await GraphClient.RequestFontAccess.ExecuteAsync(input, token);
            result.EnsureNoErrors();

            return Mapper.MapRequestFontAccessResponse(result.Data?.RequestFontAccess);
        });
    }

    public async Task<SimilarFontsResponse> GetSimilarFontsAsync(SimilarFontsInput input, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Similar fonts are requested for a single MD5 wrapped in a one-element filter; Skip
            // and Limit pass straight through from the input.
            var filter = new VariationFilterInput
            {
                Md5s = new List<string> { input.Md5 }
            };

            var pagination = new PaginationInput
            {
                Skip = input.Skip,
                Limit = input.Limit
            };

            var query = new GetVariationInput
            {
                Filter = filter,
                Pagination = pagination
            };

            var result = await GraphClient.GetSimilarFonts.ExecuteAsync(query, token);
            result.EnsureNoErrors();

            // Returns an empty SimilarFontsResponse when nothing matched, so the mapper only sees
            // a non-empty node list.
            if (result.Data?.GetSimilarFonts is null ||
                result.Data.GetSimilarFonts.Nodes is null ||
                result.Data.GetSimilarFonts.Nodes.Count == 0)
            {
                return new SimilarFontsResponse();
            }

            return Mapper.MapSimilarFontsResponse(result.Data.GetSimilarFonts);
        });
    }

    /// <summary>
    /// Gets font differences between font version pairs.
    /// </summary>
    /// <param name="input">Font difference input containing font version pairs.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of font difference pairs with their differences.</returns>
    public async Task<IList<FontDifferencePair>> GetFontDifferenceAsync(FontDifferenceInput input, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Contract and generated types share the name FontDifferenceInput, and the using alias
            // binds the short name to the contract type, so the generated one is fully qualified.
            // Pairs are copied field by field in input order.
            var inputPairs = new Quanero.Strawberry.GraphClient.FontDifferenceInput
            {
                Pairs = input.Pairs.Select(p => new Quanero.Strawberry.GraphClient.FontDifferenceMd5Pair
                {
                    FromMd5 = p.FromMd5,
                    ToMd5 = p.ToMd5
                }).ToList().AsReadOnly()
            };

            var result = await GraphClient.GetFontDifference.ExecuteAsync(inputPairs, token);
            result.EnsureNoErrors();

            // A missing or empty difference list returns an empty list rather than calling the
            // mapper.
            if (result.Data?.FontDifference is null ||
                result.Data.FontDifference.Count == 0)
            {
                return new List<FontDifferencePair>();
            }

            return Mapper.MapFontDifferenceResponse(result.Data.FontDifference);
        });
    }

    /// <summary>
    /// Gets user profile information from the server.
    /// </summary>
    /// <param name="headers">Optional HTTP headers to include with the request.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>User profile containing user ID, name, and profile description.</returns>
    /// <exception cref="InvalidOperationException">Thrown when the response is null or invalid.</exception>
    public async Task<UserProfile> GetUserProfileAsync(IDictionary<string, string>? headers = null, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // The optional headers go on an HttpClient created for this call by
            // GetHttpClientWithHeaders, which is then handed to the generated operation.
            var response = await GraphClient.GetProfileData.WithHttpClient(GetHttpClientWithHeaders(headers)).ExecuteAsync(token);
            response.EnsureNoErrors();

            var profileData = response.Data?.GetProfile;

            // A profile whose Id is Guid.Empty is treated the same as no profile. The
            // InvalidOperationException thrown here does not raise OnGraphQLClientException.
            if (profileData is null || profileData.Id == Guid.Empty)
                throw new InvalidOperationException("GetUserProfileAsync returned null data");

            return Mapper.MapUserDataResultToUserProfile(profileData);
        });
    }

    /// <summary>
    /// Activates variations by MD5 hash and style ID.
    /// </summary>
    /// <param name="request">The activation request containing variation items to activate.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of validated MD5 hashes that were successfully activated.</returns>
    public async Task<IList<string>> ActivateVariationAsync(ActivateVariationRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Validation runs inside the wrapper before any input is built, so an invalid request
            // never reaches the server; its exceptions propagate unchanged.
            request.Validate();

            var input = new ActivateVariationInput
            {
                ActivationType = ActivationType.Permanent,
                Variations = request.Variations.Select(v => new ActivateStyleWithMd5Input
                {
                    Md5 = v.Md5,
                    StyleId = v.StyleId
                }).ToList().AsReadOnly()
            };

            var result = await GraphClient.ActivateVariation.ExecuteAsync(input, token);
            result.EnsureNoErrors();

            return Mapper.MapActivateVariationSuccessfulMd5s(result.Data?.ActivateVariation);
        });
    }

    /// <summary>
    /// Deactivates variations by MD5 hash and style ID.
    /// </summary>
    /// <param name="request">The deactivation request containing MD5 items to deactivate.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of validated MD5 hashes that were successfully deactivated.</returns>
    public async Task<IList<string>> DeactivateVariationAsync(DeactivateVariationRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            request.Validate();

            var input = new DeactivateVariationInput
            {
                Md5s = request.Md5s.ToList().AsReadOnly()
            };

            var result = await GraphClient.DeactivateVariation.ExecuteAsync(input, token);
            result.EnsureNoErrors();

            return Mapper.MapDeactivateVariationSuccessfulMd5s(result.Data?.DeactivateVariation);
        });
    }

    /// <summary>
    /// Gets project details by document ID.
    /// </summary>
    /// <param name="documentId">The document ID to search for.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>Project document link response containing project and property mapping IDs.</returns>
    public async Task<ProjectDocumentLinkResponse> GetProjectByDocumentIdAsync(string documentId, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            var result = await GraphClient.GetProjectByDocumentId.ExecuteAsync(
                documentId,
                token);
            result.EnsureNoErrors();

            return Mapper.MapProjectDocumentLinkResponse(result.Data?.GetProjectByDocumentId);
        });
    }

    /// <summary>
    /// Gets whether Project Management feature is enabled for the current user.
    /// </summary>
    /// <param name="token">Cancellation token.</param>
    /// <returns>True if Project Management is enabled, false otherwise.</returns>
    public async Task<bool> GetIsProjectManagementEnabledAsync(CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            var result = await GraphClient.GetProjectManagementStatus.ExecuteAsync(token);
            result.EnsureNoErrors();

            // Any missing level of the profile, customer and settings chain yields false rather
            // than an error.
            return result.Data?.GetProfile?.Customer?.Settings?.IsProjectManagementEnabled ?? false;
        });
    }

    /// <summary>
    /// Gets whether Project Management feature is enabled and user's permission IDs.
    /// </summary>
    /// <param name="token">Cancellation token.</param>
    /// <returns>Project management status response with IsEnabled status and user's permission ID array.</returns>
    public async Task<ProjectManagementStatusResponse> GetProjectManagementStatusAsync(CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Uses the same generated query as GetIsProjectManagementEnabledAsync, so the enabled
            // flag, profile ID and permission IDs all come from one response.
            var result = await GraphClient.GetProjectManagementStatus.ExecuteAsync(token);
            result.EnsureNoErrors();

            // permissionIds is null when the profile has no role or no permission list, but an
            // empty permission list gives an empty array, so null and empty stay distinct for
            // callers.
            var permissionIds = result.Data?.GetProfile?.Role?.Permissions?.Select(p => p.Id).ToArray();
            _logger.LogInformation("GetProjectManagementStatus response: {Response}", result.Data?.GetProfile?.Customer?.Settings?.IsProjectManagementEnabled ?? false);
            _logger.LogInformation("Permission IDs: {PermissionIds}", permissionIds);
            return new ProjectManagementStatusResponse
            {
                IsEnabled = result.Data?.GetProfile?.Customer?.Settings?.IsProjectManagementEnabled ?? false,
                ProfileId = result.Data?.GetProfile?.Id.ToString(),
                PermissionIds = permissionIds ?? null
            };
        });
    }

    public async Task<FontProjectDetailsResponse?> GetFontProjectDetailsAsync(string projectId, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Guid.Parse throws FormatException for a projectId that is not a GUID, before any
            // request is made; that exception does not raise the event.
            var variables = new GetAssetInput
            {
                AssetId = Guid.Parse(projectId),
                AssetType = Quanero.Strawberry.GraphClient.AssetType.Fontproject,
                Pagination = new PaginationInput
                {
                    Skip = 0,
                    Limit = -1
                }
            };

            var result = await GraphClient.GetFontProjectDetails.ExecuteAsync(variables, token);
            result.EnsureNoErrors();

            return Mapper.MapFontProjectDetailsResponse(result.Data?.GetAsset);
        });
    }

    /// <summary>
    /// Gets font project details by project ID, iterating through all pages until all styles are retrieved.
    /// </summary>
    public async Task<FontProjectAllStylesResponse?> GetFontProjectAllStylesAsync(string projectId, CancellationToken token = default)
    {
        // Walks the project's families 100 at a time for at most 100 pages, concatenating each
        // page's variations. The project ID and name come from the first page that maps to a
        // non-null response.
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            const int pageLimit = 100;
            var allVariations = new List<ProjectFontVariation>();
            string? projectName = null;
            string? projectIdResult = null;
            var hasNextPage = true;

            // Limit pagination iterations to avoid infinite loops
            var maxIterations = 100;

            // Iterate through all pages of Families until all styles are retrieved
            for (int skip = 0, iteration = 0; hasNextPage && iteration < maxIterations; skip += pageLimit, iteration++)
            {
                // Checked at the top of each page, so a cancellation that arrives between requests
                // stops the loop before another query is sent.
                token.ThrowIfCancellationRequested();

                // AssetId is parsed again on every iteration; a non-GUID projectId already fails
                // on the first pass.
                var variables = new GetAssetInput
                {
                    AssetId = Guid.Parse(projectId),
                    AssetType = Quanero.Strawberry.GraphClient.AssetType.Fontproject,
                    Pagination = new PaginationInput { Skip = skip, Limit = pageLimit },
                    IncludeAllStyles = true
                };

                var result = await GraphClient.GetFontProjectAllStyles.ExecuteAsync(variables, token);
                result.EnsureNoErrors();

                // A null mapped page stops paging. If this happens on the first page,
                // projectIdResult stays null and the method returns null.
                var pageResponse = Mapper.MapFontProjectAllStylesPageResponse(result.Data?.GetAsset);
                if (pageResponse is null)
                    break;

                // Set metadata from first page
                projectIdResult ??= pageResponse.Id;
                projectName ??= pageResponse.Name;

                // Append variations from this page
                allVariations.AddRange(pageResponse.Variations);

                // Check if there are more pages
                hasNextPage = pageResponse.HasNextPage;

                if (hasNextPage)
                {
                    _logger.LogInformation(
                        "[BaseGqlClient] Fetching next families page for project {ProjectId} (skip={Skip})",
                        projectId,
                        skip + pageLimit);
                }
            }

            if (hasNextPage)
            {
                _logger.LogWarning(
                    "[BaseGqlClient] GetFontProjectAllStyles pagination limit reached ({MaxIterations} pages) for project {ProjectId}",
                    maxIterations,
                    projectId);
            }

            // Return null if we couldn't get ID from first page (project not found)
            if (projectIdResult is null)
                return null;

            // A missing name becomes an empty string, whereas a missing ID has already made the
            // whole result null.
            var (id, name) = (projectIdResult, projectName ?? string.Empty);

            return new FontProjectAllStylesResponse
            {
                Id = id,
                Name = name,
                Variations = allVariations
            };
        });
    }

    public async Task<IList<ProjectFontVariation>> GetUserFontListMd5sAsync(
        string assetId,
        CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Pages through the asset's library 100 entries at a time, for at most 500 pages; page
            // N sends Skip 100 × (N − 1), so page 4 starts at 300.
            const int maxIterations = 500;
            var allVariations = new List<ProjectFontVariation>();
            int pageNumber = 1;
            bool hasNextPage = true;

            while (hasNextPage && pageNumber <= maxIterations)
            {
                token.ThrowIfCancellationRequested();

                var input = new GetMyLibraryFamiliesInput
                {
                    AssetId = Guid.Parse(assetId),
                    Pagination = new PaginationInput
                    {
                        Skip = 100 * (pageNumber - 1),
                        Limit = 100
                    }
                };

                var result = await GraphClient.GetUserFontList.ExecuteAsync(input, token);
                result.EnsureNoErrors();

                var data = result.Data?.GetStylesOfAllFontLists;
                var styles = data?.Styles;
                // An empty or missing page ends the loop and keeps what was collected so far.
                if (data is null || styles?.Nodes is null || styles.Nodes.Count == 0)
                    break;

                // Variations without an MD5 are dropped. Null PsName and StyleId become empty
                // strings, so those two fields are never null in the result.
                var response = Mapper.MapUserFontListDataToVariations(data)
                    .Where(v => !string.IsNullOrEmpty(v.Md5))
                    .ToList();

                foreach (var md5 in response)
                {
                    allVariations.Add(new ProjectFontVariation
                    {
                        Md5 = md5.Md5,
                        PsName = md5.PsName ?? string.Empty,
                        StyleId = (md5.StyleId ?? string.Empty)
                    });
                }

                // A missing PageInfo is treated as the last page.
                hasNextPage = styles.PageInfo?.HasNextPage ?? false;
                pageNumber++;
            }

            if (hasNextPage)
            {
                _logger.LogWarning(
                    "[BaseGqlClient] GetUserFontListMd5s pagination limit reached ({MaxPages} pages) for asset {AssetId}",
                    maxIterations,
                    assetId);
            }

            return allVariations;
        });
    }

    public async Task<IList<ProjectFontVariation>> GetFontProjectAllStylesMd5sAsync(
        string projectId,
        CancellationToken token = default)
    {
        // Paging and the exception event come from GetFontProjectAllStylesAsync. A null project or
        // null variation list gives an empty list, and entries without an MD5 are filtered out.
        var result = await GetFontProjectAllStylesAsync(projectId, token);

        if (result?.Variations is null)
            return new List<ProjectFontVariation>();

        var allMd5s = new List<ProjectFontVariation>();
        allMd5s.AddRange(result.Variations.Where(v => !string.IsNullOrEmpty(v.Md5)));

        return allMd5s;
    }

    /// <summary>
    /// Gets all font variations for the specified family IDs.
    /// This method automatically paginates through all results.
    /// </summary>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of all font variations with their MD5 hashes, PsNames, and StyleIds.</returns>
    public async Task<IList<ProjectFontVariation>> GetFamilyFontVariationsAsync(
        IList<string> familyIds,
        IList<string>? styleIds = null,
        IList<string>? listIds = null,
        CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Null or empty familyIds returns an empty list without any request.
            if (familyIds is null || familyIds.Count == 0)
                return new List<ProjectFontVariation>();

            // Styles are filtered on both sides: styleIds are sent as an include list in
            // ExecuteFamilyFontVariationsQueryAsync, and StyleFilter re-checks each returned style
            // ID with case-sensitive matching.
            var hasStyleFilter = styleIds is not null && styleIds.Count > 0;
            var styleFilter = hasStyleFilter
                ? new HashSet<string>(styleIds!)
                : null;
            // MD5s are deduplicated case-insensitively across every family, style and variation
            // page of this call. The first occurrence keeps its FamilyId and StyleId, and later
            // pages cannot add that hash again.
            var seenMd5s = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var allVariations = new List<ProjectFontVariation>();
            // At most 300 HTTP requests are spent across all three page levels combined.
            var maxTotalRequests = 300;
            var requestBudget = new FamilyVariationRequestBudget(maxTotalRequests);
            // The context is a record struct copied into each helper, but its set, list and budget
            // are reference types, so every helper appends to and counts against the same objects.
            var context = new FamilyVariationCollectionContext(
                familyIds,
                styleIds,
                listIds,
                styleFilter,
                seenMd5s,
                allVariations,
                requestBudget);
            var hasFamilyNextPage = true;
            var familyPage = 0;

            // Each iteration handles one family page of MaxMetaDataPageRequests (50) families. The
            // next family page is only requested when the first response for the current one
            // reported HasNextPage.
            while (hasFamilyNextPage && !requestBudget.LimitReached)
            {
                hasFamilyNextPage = await CollectFamilyPageVariationsAsync(
                    context,
                    familyPage,
                    MaxMetaDataPageRequests,
                    token);
                familyPage++;
            }

            if (requestBudget.LimitReached)
            {
                _logger.LogWarning(
                    "[BaseGqlClient] GetFamilyFontVariations hit max request limit ({MaxTotalRequests})",
                    maxTotalRequests);
            }

            return allVariations;
        });
    }

    private async Task<bool> CollectFamilyPageVariationsAsync(
        FamilyVariationCollectionContext context,
        int familyPage,
        int familyPageSize,
        CancellationToken token)
    {
        // Walks style pages of 500 for the current family page; each style page may take several
        // variation pages. The loop continues while the last variation page showed some family
        // with more styles than StyleSkip + 500.
        const int styleQueryPageLimit = 500;

        var hasFamilyNextPage = true;
        var hasStyleNextPage = true;
        var styleSkip = 0;

        while (hasStyleNextPage && !context.RequestBudget.LimitReached)
        {
            // hasFamilyNextPage is passed in and returned so the value from the first request of
            // this family page survives the later style and variation requests, which do not
            // report it.
            var styleResult = await CollectVariationPagesForStyleAsync(
                context,
                familyPage,
                familyPageSize,
                styleSkip,
                styleQueryPageLimit,
                hasFamilyNextPage,
                token);

            (hasStyleNextPage, hasFamilyNextPage) = styleResult;
            if (hasStyleNextPage)
            {
                _logger.LogInformation(
                    "[BaseGqlClient] Fetching next style page (skip={Skip})",
                    styleSkip + styleQueryPageLimit);
            }

            styleSkip += styleQueryPageLimit;
        }

        return hasFamilyNextPage;
    }

    private async Task<(bool HasStyleNextPage, bool HasFamilyNextPage)> CollectVariationPagesForStyleAsync(
        FamilyVariationCollectionContext context,
        int familyPage,
        int familyPageSize,
        int styleSkip,
        int stylePageSize,
        bool hasFamilyNextPage,
        CancellationToken token)
    {
        // Requests successive variation pages of 500 for one style page. Every request re-sends
        // the same family and style window with a larger variation skip, so styles that ran out of
        // variations just return fewer nodes.
        const int pageLimit = 500;

        var hasVariationNextPage = true;
        var variationSkip = 0;
        var hasStyleOverflow = false;

        while (hasVariationNextPage && !context.RequestBudget.LimitReached)
        {
            // TryBeginRequest both checks and consumes budget. When it refuses, LimitReached
            // becomes true and every enclosing loop stops at its next check.
            if (!context.RequestBudget.TryBeginRequest())
                break;

            var pagination = new FamilyFontVariationsPagination(
                familyPage,
                familyPageSize,
                styleSkip,
                stylePageSize,
                variationSkip,
                pageLimit);

            var result = await ExecuteFamilyFontVariationsQueryAsync(
                context.FamilyIds,
                context.StyleIds,
                context.ListIds,
                pagination,
                token);

            // Only the very first request of a family page, with style skip and variation skip
            // both 0, reports the family HasNextPage; later requests return null for it and the
            // previous value is kept.
            var isFirstPage = variationSkip == 0 && styleSkip == 0;
            var pageResult = ApplyFamilyFontVariationsPage(
                result,
                context.StyleFilter,
                context.SeenMd5s,
                context.AllVariations,
                pagination,
                isFirstPage);

            hasFamilyNextPage = pageResult.FamilyHasNextPage ?? hasFamilyNextPage;
            // Both overflow flags come from the latest page only; style overflow seen on the final
            // variation page is what makes the caller fetch the next style page.
            hasStyleOverflow = pageResult.StyleOverflow;
            // Example: a style with 1200 variations overflows at skip 0 (1200 > 500) and at skip
            // 500 (1200 > 1000) but not at skip 1000, so three variation requests cover it.
            hasVariationNextPage = pageResult.VariationOverflow;

            if (hasVariationNextPage)
            {
                _logger.LogInformation(
                    "[BaseGqlClient] Fetching next variation page (skip={Skip})",
                    variationSkip + pageLimit);
            }

            variationSkip += pageLimit;
        }

        return (hasStyleOverflow, hasFamilyNextPage);
    }

    private static FamilyFontVariationsPageResult ApplyFamilyFontVariationsPage(
        FamilyFontVariationsResponse? result,
        HashSet<string>? styleFilter,
        HashSet<string> seenMd5s,
        List<ProjectFontVariation> allVariations,
        FamilyFontVariationsPagination pagination,
        bool isFirstPage)
    {
        // A null response or one without nodes stops both style and variation paging. On the first
        // page it also reports no next family page; on any other page it leaves the family flag
        // unchanged.
        if (result?.Nodes is null)
        {
            return new FamilyFontVariationsPageResult(false, false, isFirstPage ? false : null);
        }

        var hasVariationOverflow = false;
        var hasStyleOverflow = false;

        // Families without a style list are skipped. Overflow flags are OR-ed across families, so
        // one family with more styles or variations is enough to fetch another page for all of
        // them.
        foreach (var family in result.Nodes.Where(f => f.Styles?.Nodes is not null))
        {
            var (styleOverflow, variationOverflow) = ProcessFamilyStyles(
                family.Styles!,
                family.Id ?? string.Empty,
                styleFilter,
                seenMd5s,
                allVariations,
                pagination);

            hasStyleOverflow |= styleOverflow;
            hasVariationOverflow |= variationOverflow;
        }

        // The ?? binds before the conditional, so a first page without PageInfo reports false and
        // any later page reports null.
        bool? familyNextPage = isFirstPage ? result.PageInfo?.HasNextPage ?? false : null;
        return new FamilyFontVariationsPageResult(hasVariationOverflow, hasStyleOverflow, familyNextPage);
    }

    private static (bool StyleOverflow, bool VariationOverflow) ProcessFamilyStyles(
        FamilyStyleConnection styles,
        string familyId,
        HashSet<string>? styleFilter,
        HashSet<string> seenMd5s,
        List<ProjectFontVariation> allVariations,
        FamilyFontVariationsPagination pagination)
    {
        // Style overflow uses the family's total style count, not the filtered count: with
        // TotalCount 700, skip 0 and page size 500, 700 > 500 asks for a second style page even if
        // the filter rejects every remaining style.
        var styleOverflow = styles.TotalCount > pagination.StyleSkip + pagination.StylePageSize;
        var variationOverflow = false;

        // A style passes when no filter is set, or when its non-null ID is in the filter. Styles
        // without a variation list are skipped entirely and add nothing to variation overflow.
        var filteredStyles = styles.Nodes
            .Where(s => styleFilter is null || (s.Id is not null && styleFilter.Contains(s.Id)))
            .Where(s => s.Variations?.Nodes is not null);

        foreach (var style in filteredStyles)
        {
            var styleId = style.Id ?? string.Empty;
            var variationsConn = style.Variations!;

            if (variationsConn.TotalCount > pagination.VariationSkip + pagination.VariationPageSize)
                variationOverflow = true;

            // seenMd5s.Add inside Where both tests and records the hash as the sequence is
            // enumerated, so an MD5 already collected under an earlier style, family or page is
            // not added again.
            foreach (var variation in variationsConn.Nodes
                .Where(v => !string.IsNullOrEmpty(v.Md5) && seenMd5s.Add(v.Md5!)))
            {
                allVariations.Add(new ProjectFontVariation
                {
                    FamilyId = familyId,
                    Md5 = variation.Md5!,
                    PsName = variation.PsName ?? string.Empty,
                    StyleId = styleId
                });
            }
        }

        return (styleOverflow, variationOverflow);
    }

    private async Task<FamilyFontVariationsResponse?> ExecuteFamilyFontVariationsQueryAsync(
        IList<string> familyIds,
        IList<string>? styleIds,
        IList<string>? listIds,
        FamilyFontVariationsPagination pagination,
        CancellationToken token)
    {
        try
        {
            // Bypasses the generated client and posts to the named Strawberry HttpClient directly;
            // PostAsync with an empty URI sends the request to the client's configured base
            // address.
            var httpClient = _httpClientFactory.CreateClient(Quanero.Strawberry.GraphClient.GraphStrawberryClient.ClientName);
            var query = LoadEmbeddedGraphQLQuery("GetFamilyFontVariations");
            // The anonymous-object member names become the JSON variable names, so renaming locals
            // such as familyIds or listIds changes the request sent. The include list is only sent
            // when style IDs were given.
            object stylesInput = styleIds is { Count: > 0 }
                ? new { include = styleIds, pagination = new { skip = pagination.StyleSkip, limit = pagination.StylePageSize } }
                : new { pagination = new { skip = pagination.StyleSkip, limit = pagination.StylePageSize } };

            // Family paging is page-based: FamilyPage 2 with FamilyPageSize 50 becomes skip 100,
            // limit 50.
            var familyPagination = new
            {
                skip = pagination.FamilyPage * pagination.FamilyPageSize,
                limit = pagination.FamilyPageSize
            };

            // listIds joins the family filter only when non-empty, so null and empty are treated
            // the same.
            object familyFilter = listIds is { Count: > 0 }
                ? new { familyIds, listIds, pagination = familyPagination }
                : new { familyIds, pagination = familyPagination };

            var variables = new
            {
                familyFilter,
                styles = stylesInput,
                variationsPagination = new
                {
                    skip = pagination.VariationSkip,
                    limit = pagination.VariationPageSize
                }
            };

            var requestJson = JsonConvert.SerializeObject(new
            {
                operationName = "GetFamilyFontVariations",
                variables,
                query
            });

            using var content = new StringContent(requestJson, Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync(string.Empty, content, token);
            response.EnsureSuccessStatusCode();

            var responseBody = await response.Content.ReadAsStringAsync(token);

            var gqlResponse = JsonConvert.DeserializeObject<GraphQLResponse<Dictionary<string, object?>>>(responseBody);
            // Missing data or a missing getFamilies field returns null, which
            // ApplyFamilyFontVariationsPage treats as an empty page; GraphQL errors are logged,
            // not thrown. Errors returned next to a getFamilies value are not inspected.
            if (gqlResponse?.Data is null || !gqlResponse.Data.TryGetValue("getFamilies", out var familiesData))
            {
                if (gqlResponse?.Errors is not null)
                {
                    _logger.LogWarning(
                        "[BaseGqlClient] GetFamilyFontVariations: No data returned (GraphQL errors: {Errors})",
                        JsonConvert.SerializeObject(gqlResponse.Errors));
                }
                else
                {
                    _logger.LogWarning("[BaseGqlClient] GetFamilyFontVariations: No data returned");
                }

                return null;
            }

            // The envelope reads data as a dictionary of loose objects, so getFamilies is
            // serialized back to JSON and parsed again into the typed response.
            var familiesJson = JsonConvert.SerializeObject(familiesData);
            return JsonConvert.DeserializeObject<FamilyFontVariationsResponse>(familiesJson);
        }
        catch (Exception ex)
        {
            // The catch covers HTTP status, JSON and cancellation failures alike. Each is logged
            // with its page coordinates and rethrown wrapped in InvalidOperationException, so
            // callers see no bare OperationCanceledException from here.
            _logger.LogError(
                ex,
                "[BaseGqlClient] GetFamilyFontVariations failed (familyPage={FamilyPage}, styleSkip={StyleSkip}, variationSkip={VariationSkip})",
                pagination.FamilyPage,
                pagination.StyleSkip,
                pagination.VariationSkip);

            throw new InvalidOperationException(
                $"GetFamilyFontVariations failed (familyPage={pagination.FamilyPage}, styleSkip={pagination.StyleSkip}, variationSkip={pagination.VariationSkip})",
                ex);
        }
    }


    private static string LoadEmbeddedGraphQLQuery(string operationName)
    {
        // The first letter is lower-cased to match the resource name. For example,
        // "GetFamilyFontVariations" becomes
        // "Quanero.GraphQLClient.Query.getFamilyFontVariations.graphql". operationName must not
        // be empty.
        var resourceName = $"Quanero.GraphQLClient.Query.{char.ToLower(operationName[0], CultureInfo.InvariantCulture)}{operationName[1..]}.graphql";

        // The .graphql file must be embedded in the same assembly as BaseGqlClient; a missing
        // resource throws InvalidOperationException naming it. The text is read from the manifest
        // on every call.
        var assembly = typeof(BaseGqlClient).Assembly;
        using var stream = assembly.GetManifestResourceStream(resourceName)
            ?? throw new InvalidOperationException($"Embedded resource not found: {resourceName}");
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// Activates font projects by family IDs.
    /// </summary>
    /// <param name="request">The activation request containing family IDs to activate.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of validated family IDs that were successfully activated.</returns>
    public async Task<ProjectFontFamilyResponse> ActivateFamiliesAsync(ActivateFamiliesRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(() =>
        {
            // The delegate is not async, so a validation exception is thrown when the wrapper
            // invokes it, still inside the wrapper's try block.
            request.Validate();

            // Up to 100 IDs go out in one mutation; larger requests are split by
            // BatchFamilyMutationAsync into batches of MutationBatchSize, which has the same
            // value, so exactly 100 IDs is a single call either way.
            if (request.FamilyIds.Count <= 100)
                return ExecuteActivateFamilyAsync(request.FamilyIds, request, token);

            return BatchFamilyMutationAsync(request.FamilyIds,
                batch => ExecuteActivateFamilyAsync(batch, request, token));
        });
    }

    private async Task<ProjectFontFamilyResponse> ExecuteActivateFamilyAsync(
        IList<string> familyIds,
        ActivateFamiliesRequest request,
        CancellationToken token)
    {
        // ActivationType and ListType strings are parsed case-insensitively; unknown or null
        // strings become null and leave those fields unset. Every batch reuses the request's
        // ListIds, ListType and ActivationType.
        var input = new ActivateFamilyInput
        {
            FamilyIds = familyIds.ToList().AsReadOnly(),
            ActivationType = ParseActivationType(request.ActivationType),
            ListIds = request.ListIds?.ToList().AsReadOnly(),
            ListType = ParseListType(request.ListType)
        };

        // This mutation result does not go through EnsureNoErrors, so GraphQL errors do not throw
        // here. The mapper receives null when there is no ActivateFamily payload.
        var result = await GraphClient.ActivateFamily.ExecuteAsync(input, token);

        return Mapper.MapActivateFamilyResponse(result.Data?.ActivateFamily);
    }

    /// <summary>
    /// Activates font project styles by style IDs.
    /// </summary>
    /// <param name="request">The activation request containing style IDs to activate.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of validated style IDs that were successfully activated.</returns>
    public async Task<ProjectFontStyleResponse> ActivateStylesAsync(ActivateStylesRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(() =>
        {
            request.Validate();

            // Same single-call-or-batch split as families, with no list or activation options on
            // style input.
            if (request.StyleIds.Count <= 100)
                return ExecuteActivateStyleAsync(request.StyleIds, token);

            return BatchStyleMutationAsync(request.StyleIds,
                batch => ExecuteActivateStyleAsync(batch, token));
        });
    }

    private async Task<ProjectFontStyleResponse> ExecuteActivateStyleAsync(
        IList<string> styleIds,
        CancellationToken token)
    {
        var input = new ActivateStyleInput
        {
            StyleIds = styleIds.ToList().AsReadOnly()
        };

        // As with the family mutations, no EnsureNoErrors call; the mapper builds the response
        // from whatever payload arrived.
        var result = await GraphClient.ActivateStyle.ExecuteAsync(input, token);

        return Mapper.MapActivateStyleResponse(result.Data?.ActivateStyle);
    }

    /// <summary>
    /// Deactivates font projects by family IDs.
    /// </summary>
    /// <param name="request">The deactivation request containing family IDs to deactivate.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of validated family IDs that were successfully deactivated.</returns>
    public async Task<ProjectFontFamilyResponse> DeactivateFamiliesAsync(DeactivateFamiliesRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(() =>
        {
            request.Validate();

            if (request.FamilyIds.Count <= 100)
                return ExecuteDeactivateFamiliesAsync(request.FamilyIds, request, token);

            return BatchFamilyMutationAsync(request.FamilyIds,
                batch => ExecuteDeactivateFamiliesAsync(batch, request, token));
        });
    }

    private async Task<ProjectFontFamilyResponse> ExecuteDeactivateFamiliesAsync(
        IList<string> familyIds,
        DeactivateFamiliesRequest request,
        CancellationToken token)
    {
        var input = new DeactivateFamiliesInput
        {
            FamilyIds = familyIds.ToList().AsReadOnly(),
            ListIds = request.ListIds?.ToList().AsReadOnly(),
            ListType = ParseListType(request.ListType)
        };

        var result = await GraphClient.DeactivateFamilies.ExecuteAsync(input, token);

        // Same as activation: errors in the result are left to the mapper rather than thrown.
        return Mapper.MapDeactivateFamiliesResponse(result.Data?.DeactivateFamilies);
    }

    /// <summary>
    /// Deactivates font project styles by style IDs.
    /// </summary>
    /// <param name="request">The deactivation request containing style IDs to deactivate.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of validated style IDs that were successfully deactivated.</returns>
    public async Task<ProjectFontStyleResponse> DeactivateStylesAsync(DeactivateStylesRequest request, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(() =>
        {
            request.Validate();

            if (request.StyleIds.Count <= 100)
                return ExecuteDeactivateStyleAsync(request.StyleIds, token);

            return BatchStyleMutationAsync(request.StyleIds,
                batch => ExecuteDeactivateStyleAsync(batch, token));
        });
    }

    private async Task<ProjectFontStyleResponse> ExecuteDeactivateStyleAsync(
        IList<string> styleIds,
        CancellationToken token)
    {
        var input = new DeactivateStyleInput
        {
            StyleIds = styleIds.ToList().AsReadOnly()
        };

        var result = await GraphClient.DeactivateStyle.ExecuteAsync(input, token);

        return Mapper.MapDeactivateStyleResponse(result.Data?.DeactivateStyle);
    }

    /// <summary>
    /// Matching is case-insensitive via ToUpperInvariant, so "temporary" and "Temporary" both map
    /// to Temporary; null or any other text gives null.
    /// </summary>
    private static ActivationType? ParseActivationType(string? value)
    {
        return value?.ToUpperInvariant() switch
        {
            "PERMANENT" => ActivationType.Permanent,
            "TEMPORARY" => ActivationType.Temporary,
            _ => null
        };
    }

    /// <summary>
    /// Same case-insensitive scheme: "FontProject" maps to Fontproject, and anything else,
    /// including null, gives null.
    /// </summary>
    private static ListType? ParseListType(string? value)
    {
        return value?.ToUpperInvariant() switch
        {
            "FONTLIST" => ListType.Fontlist,
            "FAVORITE" => ListType.Favorite,
            "FONTPROJECT" => ListType.Fontproject,
            _ => null
        };
    }

    private async Task<ProjectFontFamilyResponse> BatchFamilyMutationAsync(
        IList<string> allIds,
        Func<IList<string>, Task<ProjectFontFamilyResponse>> executeBatch)
    {
        var allNodes = new List<ProjectFontFamilyNode>();
        var allErrors = new List<ProjectFontError>();
        // Batches run one after another, not in parallel. If a batch throws, the loop stops and
        // the exception propagates; earlier batches were already sent, and their collected nodes
        // are discarded.
        for (var i = 0; i < allIds.Count; i += MutationBatchSize)
        {
            var batch = allIds.Skip(i).Take(MutationBatchSize).ToList();
            // Batch numbers in the log are 1-based: with 250 IDs the messages read 1/3, 2/3 and
            // 3/3.
            _logger.LogInformation(
                "[BaseGqlClient] Executing family mutation batch {Batch}/{Total} ({Count} IDs)",
                i / MutationBatchSize + 1,
                (int)Math.Ceiling(allIds.Count / (double)MutationBatchSize), batch.Count);
            var response = await executeBatch(batch);
            if (response.Families?.Nodes is not null)
                allNodes.AddRange(response.Families.Nodes);
            if (response.Errors is not null)
                allErrors.AddRange(response.Errors);
        }

        // TotalCount is the number of merged nodes, not any server-reported total. Errors is null
        // rather than empty when no batch reported errors.
        return new ProjectFontFamilyResponse
        {
            Families = new ProjectFontFamilyConnection
            {
                Nodes = allNodes,
                TotalCount = allNodes.Count
            },
            Errors = allErrors.Count > 0 ? allErrors : null
        };
    }

    private async Task<ProjectFontStyleResponse> BatchStyleMutationAsync(
        IList<string> allIds,
        Func<IList<string>, Task<ProjectFontStyleResponse>> executeBatch)
    {
        var allNodes = new List<ProjectFontStyleNode>();
        var allErrors = new List<ProjectFontError>();
        // The combined Success is true only if every batch succeeded; one failed batch makes it
        // false while the other batches' nodes are still returned.
        var overallSuccess = true;
        for (var i = 0; i < allIds.Count; i += MutationBatchSize)
        {
            var batch = allIds.Skip(i).Take(MutationBatchSize).ToList();
            _logger.LogInformation(
                "[BaseGqlClient] Executing style mutation batch {Batch}/{Total} ({Count} IDs)",
                i / MutationBatchSize + 1,
                (int)Math.Ceiling(allIds.Count / (double)MutationBatchSize), batch.Count);
            var response = await executeBatch(batch);
            if (!response.Success)
                overallSuccess = false;
            if (response.Styles?.Nodes is not null)
                allNodes.AddRange(response.Styles.Nodes);
            if (response.Errors is not null)
                allErrors.AddRange(response.Errors);
        }

        return new ProjectFontStyleResponse
        {
            Success = overallSuccess,
            Styles = new ProjectFontStyleConnection { Nodes = allNodes },
            Errors = allErrors.Count > 0 ? allErrors : null
        };
    }

    /// <summary>
    /// Takes the final hasNextPage of a paging loop: true means the loop stopped on its request cap
    /// while the server still reported more pages.
    /// </summary>
    private void LogPaginationLimitWarning(bool hasNextPage, string methodName, int totalRequests)
    {
        if (hasNextPage)
        {
            _logger.LogWarning("[BaseGqlClient] {MethodName} pagination limit reached ({MaxRequests} requests)",
                methodName, totalRequests);
        }
    }

    private async Task<IList<Variation>> FetchPaginatedVariationsMetaDataAsync(
        string operationName,
        Func<int, FamilyInput> createFamilyInput,
        CancellationToken cancellationToken,
        Func<List<Variation>, List<Variation>>? postProcess = null)
    {
        var allVariations = new List<Variation>();
        var hasNextPage = true;
        var skip = 0;
        var totalRequests = 0;

        // Requests pages until the server reports no next page or 50 requests were made for this
        // batch. Pages accumulate in a local list, so if any request throws, nothing from this
        // batch reaches the caller and a retry starts again from skip 0.
        while (hasNextPage && totalRequests < MaxMetaDataPageRequests)
        {
            cancellationToken.ThrowIfCancellationRequested();
            totalRequests++;

            var familyInput = createFamilyInput(skip);
            var responseData = await GraphClient.GetVariationsMetaData.ExecuteAsync(familyInput, cancellationToken);
            responseData.EnsureNoErrors();
            AppendVariationsFromMetaDataPage(responseData, allVariations, ref hasNextPage, ref skip);
        }

        LogPaginationLimitWarning(hasNextPage, operationName, totalRequests);
        // postProcess runs once on the complete list, after the last page.
        return postProcess is not null ? postProcess(allVariations) : allVariations;
    }

    private static void AppendVariationsFromMetaDataPage(
        IOperationResult<IGetVariationsMetaDataResult> responseData,
        List<Variation> allVariations,
        ref bool hasNextPage,
        ref int skip)
    {
        // A missing getFamilies payload ends paging without adding anything.
        if (responseData.Data?.GetFamilies is null)
        {
            hasNextPage = false;
            return;
        }

        IGetVariationsMetaData_GetFamilies families = responseData.Data.GetFamilies;
        var pageResponse = Mapper.MapFamilyDataToFontMetaDataResponse(families);
        if (pageResponse is not null)
        {
            allVariations.AddRange(Mapper.ParseFamilyMetaDataFromFamilyData(pageResponse));
        }

        hasNextPage = families.PageInfo?.HasNextPage ?? false;
        // The next skip comes from the server's page info, not a local counter: PageNum 2 with
        // PageSize 30 gives skip 60. When paging ends, skip is reset to 0, which the loop no
        // longer reads.
        skip = hasNextPage
            ? families.PageInfo!.PageNum * families.PageInfo.PageSize
            : 0;
    }

    /// <summary>
    /// IHttpClientFactory returns a new HttpClient instance on each CreateClient call, so headers
    /// added to DefaultRequestHeaders stay on this instance. A header the named client already sets
    /// keeps its value, and the caller's value for that name is ignored.
    /// </summary>
    private HttpClient GetHttpClientWithHeaders(IDictionary<string, string>? headers)
    {
        if (headers is null)
            return _httpClientFactory.CreateClient(Quanero.Strawberry.GraphClient.GraphStrawberryClient.ClientName);

        var client = _httpClientFactory.CreateClient(Quanero.Strawberry.GraphClient.GraphStrawberryClient.ClientName);
        foreach (var header in headers.Where(x => !client.DefaultRequestHeaders.Contains(x.Key)))
        {
            client.DefaultRequestHeaders.Add(header.Key, header.Value);
        }

        return client;
    }

    /// <summary>
    /// Shared implementation for processing batched requests with consistent retry logic
    /// </summary>
    /// <param name="items">List of items to process (identifiers or MD5s)</param>
    /// <param name="fetchBatch">Function to fetch variations for a batch of items</param>
    /// <param name="token">Cancellation token</param>
    /// <returns>List of aggregated font variations</returns>
    internal async Task<IList<Variation>> ProcessBatchedRequestAsync(
        List<string> items,
        Func<List<string>, CancellationToken, Task<IList<Variation>>> fetchBatch,
        CancellationToken token)
    {
        // Batches are processed one at a time. Successful first attempts land in batch order, and
        // batches that only succeed on retry are appended after them.
        if (items.Count == 0)
            return new List<Variation>();

        // Split items into batches
        var batches = items.Select((item, index) => new { item, index })
            .GroupBy(x => x.index / BatchSize)
            .Select(g => g.Select(x => x.item).ToList())
            .ToList();

        // Batch membership is item index divided by BatchSize, so 65 items give 3 batches of 30,
        // 30 and 5.
        _logger.LogInformation("Processing {TotalItems} items in {BatchCount} batches of up to {BatchSize}",
            items.Count, batches.Count, BatchSize);

        var allVariations = new List<Variation>();
        var failedBatches = new List<(List<string> batch, Exception error)>();

        // First attempt - process batches individually with try/catch around each batch
        foreach (var batch in batches)
        {
            await ProcessSingleBatchAsync(batch, fetchBatch, allVariations, failedBatches, false, token);
        }

        // Retry logic for failed batches
        if (failedBatches.Count > 0)
        {
            // Retries start only after every batch has had its first attempt, and each failed
            // batch gets exactly one retry. A second failure is rethrown and everything collected
            // so far is discarded.
            _logger.LogInformation("Retrying {FailedCount} failed batches", failedBatches.Count);

            foreach (var (batch, originalException) in failedBatches)
            {
                // Passing null for failedBatches means a retry failure cannot be queued again; the
                // first exception is passed only for the log message.
                await ProcessSingleBatchAsync(batch, fetchBatch, allVariations, null, true, token, originalException);
            }
        }

        return allVariations;
    }


    internal async Task ProcessSingleBatchAsync(
        List<string> batch,
        Func<List<string>, CancellationToken, Task<IList<Variation>>> fetchBatch,
        List<Variation> allVariations,
        List<(List<string> batch, Exception error)>? failedBatches,
        bool isRetry,
        CancellationToken token,
        Exception? firstError = null)
    {
        try
        {
            // allVariations is only extended after fetchBatch completes, so a batch contributes
            // either all its variations or none.
            var variations = await fetchBatch(batch, token);
            allVariations.AddRange(variations);

            if (isRetry)
            {
                _logger.LogInformation("Successfully processed batch of {Count} items on retry", batch.Count);
            }
            else
            {
                _logger.LogDebug("Successfully processed batch of {Count} items, retrieved {ResultCount} variations",
                    batch.Count, variations.Count);
            }
        }
        catch (OperationCanceledException)
        {
            // Always re-throw cancellation
            throw;
        }
        catch (GraphQLClientException ex)
        {
            // Propagate GraphQL errors immediately
            if (isRetry)
            {
                // GraphQL errors reach here through EnsureNoErrors in the metadata fetch and are
                // never queued for retry.
                _logger.LogError(ex, "GraphQL error occurred on retry, propagating immediately");
            }
            else
            {
                _logger.LogError(ex, "GraphQL error occurred, propagating immediately");
            }
            throw;
        }
        catch (Exception ex)
        {
            // Any other exception is queued on the first attempt and rethrown on the retry;
            // firstError only appears in the log message.
            if (isRetry)
            {
                _logger.LogError(ex, "Failed to process batch of {Count} items after retry (first error: {FirstError})",
                    batch.Count, firstError?.Message);
                throw;
            }
            else
            {
                _logger.LogWarning(ex, "Failed to process batch of {Count} items on first attempt", batch.Count);
                failedBatches?.Add((batch, ex));
            }
        }
    }
    /// <summary>
    /// Gets document metadata asynchronously.
    /// </summary>
    /// <param name="input">The document metadata input containing file identifier.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>The document metadata response.</returns>
    public async Task<DocumentMetadataResponse> GetDocumentMetadataAsync(DocumentMetadataInput input, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // EnsureNoErrors runs before Data is dereferenced with the null-forgiving operator; a
            // response with neither errors nor data would throw NullReferenceException, which does
            // not raise the event.
            var result = await GraphClient.GetDocumentMetadata.ExecuteAsync(input.FileIdentifier, token);
            result.EnsureNoErrors();
            return Mapper.MapDocumentMetadataResponse(result.Data!.GetDocumentMetadata);
        });
    }

    /// <summary>
    /// Saves document metadata asynchronously.
    /// </summary>
    /// <param name="input">The save document metadata input containing file identifier and fonts information.</param>
    /// <param name="token">Cancellation token.</param>
    /// <returns>The save document metadata response.</returns>
    public async Task<SaveDocumentMetadataResponse> SaveDocumentMetadataAsync(SaveDocumentMetadataInput input, CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // Required fields are copied for every font. Is3pf, CustomerId and StyleId are
            // assigned only when the contract value is present; otherwise the generated input
            // keeps its own default.
            var fontsInfo = input.FontsInfo.Select(f =>
            {
                var fontInfo = new DocumentMetadataFontInfoInput
                {
                    PsName = f.PsName,
                    Md5 = f.Md5,
                    FamilyName = f.FamilyName,
                    FontSenseId = f.FontSenseId,
                    Format = f.Format,
                    Version = f.Version
                };

                if (f.Is3pf.HasValue)
                    fontInfo.Is3pf = f.Is3pf;
                if (f.CustomerId is not null)
                    fontInfo.CustomerId = f.CustomerId;
                if (f.StyleId is not null)
                    fontInfo.StyleId = f.StyleId;

                return fontInfo;
            }).ToList();

            // Fully qualified because the using alias binds SaveDocumentMetadataInput to the
            // contract type used by the parameter.
            var mutationInput = new Quanero.Strawberry.GraphClient.SaveDocumentMetadataInput
            {
                FileIdentifier = input.FileIdentifier,
                FontsInfo = fontsInfo,
                Type = input.Type,
                Version = input.Version,
                DocumentProjectId = input.DocumentProjectId
            };

            var result = await GraphClient.SaveDocumentMetadata.ExecuteAsync(mutationInput, token);
            result.EnsureNoErrors();
            return Mapper.MapSaveDocumentMetadataResponse(result.Data!.SaveDocumentMetadata);
        });
    }

    /// <summary>
    /// Gets IDs of all User Project and User Lists using HTTP GraphQL query with embedded query.
    /// </summary>
    /// <param name="token">Cancellation token.</param>
    /// <returns>List of asset nodes with ID and Name.</returns>
    public async Task<List<UserAssetNode>> GetUserAssetIdsAsync(CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            // The query text is loaded once and shared by both fetches.
            var query = LoadEmbeddedGraphQLQuery("GetUserAssets");
            // Projects and lists/folders are fetched concurrently, each with its own HttpClient
            // and paging loop. If either fails, awaiting Task.WhenAll rethrows and no partial
            // result is returned.
            var projectsTask = FetchFontProjectAssetsAsync(query, token);
            var listsTask = FetchFontListAndFolderAssetsAsync(query, token);

            await Task.WhenAll(projectsTask, listsTask);

            // Result does not block here because both tasks finished in WhenAll. The returned list
            // is the projects list itself extended with lists and folders, so projects come first.
            var allAssets = projectsTask.Result;
            allAssets.AddRange(listsTask.Result);

            _logger.LogInformation(
                "[BaseGqlClient] GetUserAssetIds: fetched {Count} total assets ({ProjectCount} projects, {ListCount} lists/folders)",
                allAssets.Count, projectsTask.Result.Count, listsTask.Result.Count);

            return allAssets;
        });
    }

    /// <summary>
    /// Runs only the font-project half of GetUserAssetIdsAsync and, unlike it, is not wrapped in
    /// WithGraphQLClientExceptionEventAsync.
    /// </summary>
    public Task<List<UserAssetNode>> GetUserFontProjectAssetIdsAsync(
        CancellationToken token = default)
    {
        var query = LoadEmbeddedGraphQLQuery("GetUserAssets");
        return FetchFontProjectAssetsAsync(query, token);
    }

    private Task<List<UserAssetNode>> FetchFontProjectAssetsAsync(string query, CancellationToken token)
    {
        // Font projects are limited to root-level assets in the three listed statuses.
        var types = new[] { "FontProject" };
        var assetLevel = "root";
        var status = new[] { "Published", "Draft", "Ready" };
        var label = "FontProjects";

        return FetchAssetsPaginatedAsync(query, types, assetLevel, status, label, token);
    }

    private Task<List<UserAssetNode>> FetchFontListAndFolderAssetsAsync(string query, CancellationToken token)
    {
        // Lists and folders are requested at every asset level with no status filter; a null
        // status is left out of the variables entirely.
        var types = new[] { "Folder", "FontList" };
        var assetLevel = "all";
        var label = "FontLists/Folders";

        return FetchAssetsPaginatedAsync(query, types, assetLevel, null, label, token);
    }

    private async Task<List<UserAssetNode>> FetchAssetsPaginatedAsync(
        string query,
        string[] types,
        string assetLevel,
        string[]? status,
        string label,
        CancellationToken token)
    {
        // Pages hold 100 assets, with at most 500 pages per call; pageCount counts requests,
        // including the one that ended the loop.
        const int maxPages = 500;
        var client = _httpClientFactory.CreateClient(Quanero.Strawberry.GraphClient.GraphStrawberryClient.ClientName);
        var results = new List<UserAssetNode>();
        int skip = 0;
        int pageCount = 0;

        while (pageCount < maxPages)
        {
            // This check sits outside the try, so cancellation between pages surfaces as
            // OperationCanceledException, while cancellation during a request is wrapped by the
            // catch below.
            token.ThrowIfCancellationRequested();
            pageCount++;

            try
            {
                var variables = new Dictionary<string, object?>
                {
                    ["accessRights"] = new[] { "FullAccess", "Collaborator", "SyncOnly", "ViewOnly" },
                    ["assetLevel"] = assetLevel,
                    ["types"] = types,
                    ["pagination"] = new { skip, limit = 100 }
                };

                if (status != null)
                    variables["status"] = status;

                var requestJson = JsonConvert.SerializeObject(new
                {
                    operationName = "GetUserAssets",
                    variables,
                    query
                });

                using var content = new StringContent(requestJson, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(string.Empty, content, token);
                response.EnsureSuccessStatusCode();

                var responseBody = await response.Content.ReadAsStringAsync(token);
                var gqlResponse = JsonConvert.DeserializeObject<GraphQLResponse<Dictionary<string, object?>>>(responseBody);

                // Missing data or a missing getAssets field ends paging without an error and
                // returns what was collected; GraphQL errors in the body are not logged here.
                if (gqlResponse?.Data == null ||
                    !gqlResponse.Data.TryGetValue("getAssets", out var dataObj))
                {
                    _logger.LogWarning("[BaseGqlClient] GetUserAssetIds ({Label}): No data returned (skip={Skip})", label, skip);
                    break;
                }

                var dataJson = JsonConvert.SerializeObject(dataObj);
                var pageResult = JsonConvert.DeserializeObject<UserAssetsResponse>(dataJson);

                if (pageResult?.Nodes != null)
                    results.AddRange(pageResult.Nodes);

                // Only an explicit HasNextPage of true continues; a missing PageInfo or null flag
                // ends the loop.
                if (pageResult?.PageInfo?.HasNextPage != true)
                    break;

                skip += 100;
            }
            catch (Exception ex)
            {
                // A failure on any page, whether HTTP status, JSON or in-request cancellation, is
                // logged with its skip and wrapped in InvalidOperationException, discarding the
                // pages already collected.
                _logger.LogError(ex, "[BaseGqlClient] GetUserAssetIds ({Label}) failed at skip={Skip}", label, skip);
                throw new InvalidOperationException($"GetUserAssetIds ({label}) failed at skip={skip}", ex);
            }
        }

        if (pageCount >= maxPages)
        {
            _logger.LogWarning(
                "[BaseGqlClient] GetUserAssetIds ({Label}): pagination limit reached ({MaxPages} pages, {Count} assets fetched so far)",
                label, maxPages, results.Count);
        }

        _logger.LogInformation("[BaseGqlClient] GetUserAssetIds ({Label}): fetched {Count} assets in {PageCount} page(s)",
            label, results.Count, pageCount);

        return results;
    }

    /// <summary>
    /// Gets variation asset data for a list of font families via GraphQL API.
    /// </summary>
    public async Task<Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>> GetFamilyVariationAssetsAsync(
        IList<string> familyIds,
        IList<string> assetIds,
        CancellationToken token = default)
    {
        return await WithGraphQLClientExceptionEventAsync(async () =>
        {
            var lookup = new Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>(
                VariationAssetLookupKeyComparer.Instance);

            // An empty family list returns an empty lookup without any request. assetIds is not
            // checked and is sent as listIds on every request.
            if (familyIds.Count == 0)
            {
                return lookup;
            }

            try
            {
                // One HttpClient and one query text are shared by all batches, which run
                // concurrently through Task.WhenAll.
                var httpClient = _httpClientFactory.CreateClient(Quanero.Strawberry.GraphClient.GraphStrawberryClient.ClientName);
                var query = LoadEmbeddedGraphQLQuery("GetFamilyVariationAssets");
                // Families are grouped by index into batches of FamilyIdBatchSize, so 12 IDs
                // become batches of 5, 5 and 2.
                var batches = familyIds
                    .Select((id, index) => new { id, index })
                    .GroupBy(x => x.index / FamilyIdBatchSize)
                    .Select(g => g.Select(x => x.id).ToList())
                    .ToList();
                _logger.LogInformation(
                    "[BaseGqlClient] GetFamilyVariationAssets: {TotalFamilies} families in {BatchCount} batch(es) of up to {BatchSize}",
                    familyIds.Count, batches.Count, FamilyIdBatchSize);
                var batchResults = await Task.WhenAll(
                    batches.Select(batch => FetchVariationAssetsBatchAsync(batch, assetIds, query, httpClient, token))
                        .ToList());

                int totalEntries = 0;
                // Batches are merged in batch order. A key found by more than one batch gets each
                // batch's asset references appended, without deduplication.
                foreach (var batchLookup in batchResults)
                {
                    totalEntries += batchLookup.Count;
                    foreach (var kvp in batchLookup)
                    {
                        if (!lookup.TryGetValue(kvp.Key, out var existing))
                        {
                            existing = new List<VariationAssetRef>();
                            lookup[kvp.Key] = existing;
                        }

                        existing.AddRange(kvp.Value);
                    }
                }

                _logger.LogInformation(
                    "[BaseGqlClient] GetFamilyVariationAssets: built lookup with {Count} key entries from {BatchCount} batch(es)",
                    lookup.Count, batches.Count);
            }
            catch (Exception ex)
            {
                // Any failure from any batch becomes InvalidOperationException; no generated
                // client call happens in this method, so OnGraphQLClientException is not raised.
                _logger.LogError(ex, "[BaseGqlClient] GetFamilyVariationAssets failed for {FamilyCount} families", familyIds.Count);
                throw new InvalidOperationException($"GetFamilyVariationAssets failed for {familyIds.Count} families", ex);
            }

            return lookup;
        });
    }

    private async Task<Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>> FetchVariationAssetsBatchAsync(
        List<string> batchFamilyIds,
        IList<string> assetIds,
        string query,
        HttpClient httpClient,
        CancellationToken token)
    {
        var batchLookup = new Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>(
            VariationAssetLookupKeyComparer.Instance);

        // requestCount is shared by the style and variation loops, so a batch makes at most 50
        // requests in total, however the pages are split.
        int requestCount = 0;
        int styleSkip = 0;
        bool hasMoreStyles = true;

        // The outer loop walks style windows of 50 and the inner loop walks variation windows of
        // 20 within each. Example: a style with 45 variations needs variation skips 0, 20 and 40,
        // since 45 > 20 and 45 > 40 but not 45 > 60.
        while (hasMoreStyles && requestCount < MaxMetaDataPageRequests)
        {
            int variationSkip = 0;
            bool hasMoreVariations = true;

            while (hasMoreVariations && requestCount < MaxMetaDataPageRequests)
            {
                token.ThrowIfCancellationRequested();
                requestCount++;

                var pagination = new VariationAssetsPagination(
                    StyleSkip: styleSkip,
                    StyleLimit: 50,
                    VariationSkip: variationSkip,
                    VariationLimit: 20);

                var familyResponse = await ExecuteVariationAssetsQueryAsync(
                    batchFamilyIds, assetIds, query, httpClient, pagination, token);
                // An empty page sets both flags false and returns false, so this break also ends
                // the outer style loop.
                if (!TryMergeVariationAssetsPage(
                    familyResponse,
                    batchLookup,
                    pagination,
                    out hasMoreStyles,
                    out hasMoreVariations))
                {
                    break;
                }

                variationSkip += 20;
            }

            // styleSkip only advances after the inner loop finishes, so every variation window of
            // one style window is read before the next style window.
            styleSkip += 50;
        }

        if (requestCount >= MaxMetaDataPageRequests)
        {
            _logger.LogWarning(
                "[BaseGqlClient] GetFamilyVariationAssets batch: pagination limit reached ({MaxRequests} requests) for {FamilyCount} families, {KeyCount} keys collected",
                MaxMetaDataPageRequests, batchFamilyIds.Count, batchLookup.Count);
        }

        _logger.LogDebug(
            "[BaseGqlClient] GetFamilyVariationAssets batch: {KeyCount} key entries from {FamilyCount} families in {RequestCount} request(s)",
            batchLookup.Count, batchFamilyIds.Count, requestCount);

        return batchLookup;
    }

    private static bool TryMergeVariationAssetsPage(
        AssetFamilyResponse? familyResponse,
        Dictionary<VariationAssetLookupKey, List<VariationAssetRef>> batchLookup,
        VariationAssetsPagination pagination,
        out bool hasMoreStyles,
        out bool hasMoreVariations)
    {
        // Returning false signals an empty or missing response; both out flags are false, so
        // neither loop continues.
        if (familyResponse?.Nodes is null)
        {
            hasMoreStyles = false;
            hasMoreVariations = false;
            return false;
        }

        hasMoreVariations = false;
        hasMoreStyles = false;

        // families is a deferred query enumerated twice, once for style overflow and once for
        // style entries; both passes see the same filtered nodes.
        var families = familyResponse.Nodes.Where(family => family.Styles?.Nodes is not null);

        foreach (var family in families)
        {
            // Example: TotalCount 120 at StyleSkip 100 with StyleLimit 50 gives 120 > 150, which
            // is false, so style paging ends after the third window.
            if (family.Styles!.TotalCount > pagination.StyleSkip + pagination.StyleLimit)
                hasMoreStyles = true;
        }

        // Styles without an ID or without a variation list are skipped, since the lookup key needs
        // the style ID.
        var styleEntries = families
            .SelectMany(family => family.Styles!.Nodes!)
            .Where(style => style.Id is not null && style.Variations?.Nodes is not null)
            .Select(style => (style.Variations!, StyleId: style.Id!));

        foreach (var (variationsConn, styleId) in styleEntries)
        {
            if (variationsConn.TotalCount > pagination.VariationSkip + pagination.VariationLimit)
                hasMoreVariations = true;

            MergeVariationAssetNodes(variationsConn.Nodes, styleId, batchLookup);
        }

        return true;
    }

    private static void MergeVariationAssetNodes(
        IEnumerable<AssetVariationNode> variationNodes,
        string styleId,
        Dictionary<VariationAssetLookupKey, List<VariationAssetRef>> batchLookup)
    {
        foreach (var variation in variationNodes)
        {
            // Variations without an MD5 or without any assets add no entry, so every key in the
            // lookup has at least one asset reference.
            if (string.IsNullOrEmpty(variation.Md5) || variation.Assets is null || variation.Assets.Count == 0)
                continue;

            // Keys combine MD5 and style ID, and keys that VariationAssetLookupKey reports as
            // invalid are dropped. Key equality comes from the VariationAssetLookupKeyComparer
            // given to the dictionary.
            var key = VariationAssetLookupKey.Create(variation.Md5, styleId);
            if (!key.IsValid)
                continue;

            if (!batchLookup.TryGetValue(key, out var refs))
            {
                refs = new List<VariationAssetRef>();
                batchLookup[key] = refs;
            }

            // References accumulate when the same key appears on several pages; duplicates are not
            // removed.
            refs.AddRange(variation.Assets);
        }
    }

    private async Task<AssetFamilyResponse?> ExecuteVariationAssetsQueryAsync(
        List<string> batchFamilyIds,
        IList<string> assetIds,
        string query,
        HttpClient httpClient,
        VariationAssetsPagination pagination,
        CancellationToken token)
    {
        // The family window is always skip 0 with limit MaxMetaDataPageRequests (50), enough for
        // one batch of FamilyIdBatchSize families; only the style and variation windows move
        // between requests.
        var variables = new
        {
            includeAssets = true,
            familyFilter = new
            {
                familyIds = batchFamilyIds,
                listIds = assetIds,
                pagination = new
                {
                    skip = 0,
                    limit = MaxMetaDataPageRequests
                }
            },
            styles = new
            {
                pagination = new
                {
                    skip = pagination.StyleSkip,
                    limit = pagination.StyleLimit
                }
            },
            variationsPagination = new
            {
                skip = pagination.VariationSkip,
                limit = pagination.VariationLimit
            }
        };

        var requestJson = JsonConvert.SerializeObject(new
        {
            operationName = "GetFamilyVariationAssets",
            variables,
            query
        });

        using var content = new StringContent(requestJson, Encoding.UTF8, "application/json");
        // There is no try here: HTTP, JSON and cancellation errors propagate to
        // GetFamilyVariationAssetsAsync, which wraps them.
        var response = await httpClient.PostAsync(string.Empty, content, token);
        response.EnsureSuccessStatusCode();

        var responseBody = await response.Content.ReadAsStringAsync(token);
        var gqlResponse = JsonConvert.DeserializeObject<GraphQLResponse<Dictionary<string, object?>>>(responseBody);

        // A missing getFamilies payload returns null, which TryMergeVariationAssetsPage treats as
        // the end of this batch; GraphQL errors in the body are not logged.
        if (gqlResponse?.Data == null || !gqlResponse.Data.TryGetValue("getFamilies", out var familiesData))
        {
            _logger.LogWarning("[BaseGqlClient] GetFamilyVariationAssets batch: No data returned for {Count} families (styleSkip={StyleSkip}, variationSkip={VariationSkip})",
                batchFamilyIds.Count, pagination.StyleSkip, pagination.VariationSkip);
            return null;
        }

        var familiesJson = JsonConvert.SerializeObject(familiesData);
        return JsonConvert.DeserializeObject<AssetFamilyResponse>(familiesJson);
    }

    /// <summary>
    /// Counts HTTP requests for one GetFamilyFontVariationsAsync call. LimitReached flips only on
    /// the first refused TryBeginRequest, so a call that needs exactly the maximum number of
    /// requests finishes without the limit warning.
    /// </summary>
    private sealed class FamilyVariationRequestBudget
    {
        private readonly int _maxTotalRequests;

        public FamilyVariationRequestBudget(int maxTotalRequests)
        {
            _maxTotalRequests = maxTotalRequests;
        }

        public int RequestCount { get; private set; }

        public bool LimitReached { get; private set; }

        public bool TryBeginRequest()
        {
            // Once a request is refused, every later call is refused too, because LimitReached is
            // checked first.
            if (LimitReached || RequestCount >= _maxTotalRequests)
            {
                LimitReached = true;
                return false;
            }

            RequestCount++;
            return true;
        }
    }

    /// <summary>
    /// Bundles the per-call inputs with the shared mutable state (seen MD5s, collected variations,
    /// budget) that the nested family, style and variation loops pass along.
    /// </summary>
    private readonly record struct FamilyVariationCollectionContext(
        IList<string> FamilyIds,
        IList<string>? StyleIds,
        IList<string>? ListIds,
        HashSet<string>? StyleFilter,
        HashSet<string> SeenMd5s,
        List<ProjectFontVariation> AllVariations,
        FamilyVariationRequestBudget RequestBudget);

    /// <summary>
    /// Family paging is by page index, while style and variation paging are by skip;
    /// ExecuteFamilyFontVariationsQueryAsync multiplies FamilyPage by FamilyPageSize.
    /// </summary>
    private readonly record struct FamilyFontVariationsPagination(
        int FamilyPage,
        int FamilyPageSize,
        int StyleSkip,
        int StylePageSize,
        int VariationSkip,
        int VariationPageSize);

    /// <summary>
    /// FamilyHasNextPage is null for every request except the first of a family page, meaning the
    /// known value stays unchanged.
    /// </summary>
    private readonly record struct FamilyFontVariationsPageResult(
        bool VariationOverflow,
        bool StyleOverflow,
        bool? FamilyHasNextPage);

    /// <summary>
    /// Envelope for the raw HTTP responses. Data is read as a dictionary so each caller can pull
    /// its own root field, and Errors stays an untyped object used only for logging.
    /// </summary>
    private sealed class GraphQLResponse<T>
    {
        [JsonProperty("data")]
        public T? Data { get; set; }

        [JsonProperty("errors")]
        public object? Errors { get; set; }
    }

    /// <summary>
    /// Style and variation windows for one variation-assets request; FetchVariationAssetsBatchAsync
    /// fills them with fixed limits of 50 styles and 20 variations.
    /// </summary>
    private readonly record struct VariationAssetsPagination(
        int StyleSkip,
        int StyleLimit,
        int VariationSkip,
        int VariationLimit);
}
