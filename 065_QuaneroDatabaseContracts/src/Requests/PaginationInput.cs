/*
 * Paging settings that default to page 1 with 100 items per page.
 */
namespace Quanero.Database.Contracts.Requests;

public class PaginationInput
{
    public int Page { get; set; } = 1;
    public int PageSize { get; set; } = 100;
}
