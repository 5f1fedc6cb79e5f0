/*
 * Describes one page of a paged result: its position, its size, the overall totals and whether
 * neighbouring pages exist.
 */
namespace Quanero.Shareable.Contracts.Models;
public sealed record PaginationInfo
{
    /// <summary>
    /// A single shared all-zero instance for when there are no results; every required member must
    /// still be set in this initializer.
    /// </summary>
    public static PaginationInfo Empty { get; } = new()
    {
        
        Page = 0,
        PageSize = 0,
        TotalCount = 0,
        TotalPages = 0,
        HasNextPage = false,
        HasPreviousPage = false
    };
    public required int Page { get; init; }
    public required int PageSize { get; init; }
    public required int TotalCount { get; init; }
    public required int TotalPages { get; init; }
    public required bool HasNextPage { get; init; }
    public required bool HasPreviousPage { get; init; }

}
