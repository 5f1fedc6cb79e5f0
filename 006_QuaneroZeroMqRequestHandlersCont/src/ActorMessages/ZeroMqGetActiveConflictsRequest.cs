/*
 * Paging request for active conflicts that defaults to page 1 with 100 items per page.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class ZeroMqGetActiveConflictsRequest
{
    public int Page { get; init; } = 1;
    public int PageSize { get; init; } = 100;
}
