/*
 * Paging request for resolution history that defaults to page 1 with 100 items per page.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class ZeroMqGetConflictResolutionHistoryRequest
{
    public int Page { get; init; } = 1;
    public int PageSize { get; init; } = 100;
}
