using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;
using Quanero.Server.Services.Contracts.Enums;

namespace Quanero.Server.Services.Contracts.Interfaces;

public interface IFontVaultRepository
{
    /// <summary>
    /// Returns a non-nullable item, unlike GetFontFamilyAlias, so how a missing id is reported is
    /// left to the implementation.
    /// </summary>
    Task<FontVaultItem> GetFontVaultItem(string userId, string fontId, CancellationToken ct);
    
    /// <summary>
    /// Retrieves a list of font family alias names to drive navigation menu inside the application.
    /// </summary>
    Task<IList<FontNameAggregate>> GetFontFamilyAliasesAsync(
        string userId,
        FiltersInput? filters,
        PaginationInput paginationInput,
        CancellationToken ct);

    /// <summary>
    /// Retrieves a paginated collection of font metadata objects.
    /// </summary>
    Task<IList<FontDisplayMetadata>> GetPaginatedFonts(
        string userId,
        FiltersInput? filters,
        SortInput? sortInput,
        PaginationInput paginationInput,
        CancellationToken ct = default);
    
    /// <summary>
    /// Retrieves collection of distinct fonts face type aggregate names.
    /// </summary>
    Task<IList<FontFaceTypesAggregate>> GetDistinctFontFaceType(
        string userId,
        FiltersInput? filters,
        PaginationInput paginationInput,
        CancellationToken ct = default);
    
    /// <summary>
    /// Retrieves collection of distinct fonts version aggregate names.
    /// </summary>
    Task<IList<FontVersionsAggregate>> GetDistinctFontVersions(
        string userId,
        FiltersInput? filters,
        PaginationInput paginationInput,
        CancellationToken ct = default);

    /// <summary>
    /// Counts the total number of font items that are allowed to sync.
    /// </summary>
    Task<int> GetFontsCount(string userId, CancellationToken ct = default);

    /// <summary>
    /// Takes no CancellationToken, unlike most reads here.
    /// </summary>
    Task<IList<FontWithActivationsAggregate>> GetFontsForActivations(IList<string> activationIds);

    Task AddFontVaultItemsToDatabase(IList<FontVaultItemMutationInput> inputs);
    Task UpdateFontVaultItems(IList<FontVaultItemMutationInput> inputs);
    /// <summary>
    /// Ids arrive as a HashSet, so each one is distinct.
    /// </summary>
    Task DeleteFontVaultItems(HashSet<string> ids);

    Task<IList<string>> GetFontVaultIdsNotInSync(
        CancellationToken ct = default);
    
    /// <summary>
    /// Takes no userId, unlike the other font reads here.
    /// </summary>
    Task<IList<FontFileInfoAggregate>> GetFontsFileInfoAggregate(
        IList<string> psNamesList,
        CancellationToken ct = default);

    /// <summary>
    /// May return null, so callers must handle a missing alias.
    /// </summary>
    Task<FontNameAggregate?> GetFontFamilyAlias(
        string userId,
        string psName,
        CancellationToken ct = default);
    
    /// <summary>
    /// Pages through fonts that share one family alias for one user.
    /// </summary>
    Task<IList<FontNameAggregate>> GetPreviewForSameFontFamilyAliasList(
        string userId,
        string familyAlias,
        PaginationInput paginationInput,
        CancellationToken ct = default);
}
