using Quanero.Sharable.Common.Enums.Database;

namespace Quanero.Sharable.Common.DataModal.Database;

/// <summary>
/// Assets written by one repository operation, published to subscribers after the write.
/// </summary>
public record AssetDetailChange(IList<AssetDetails> Entities, DB_CRUD_OPERATION_NAME OperationName);

/// <summary>
/// One page of assets, the number of matches, the page number and whether another page follows.
/// </summary>
public record AssetDetailsPaginationResult(IList<AssetDetails> AssetDetails, int TotalCount, int PageNo, bool IsNextPageAvailable);
