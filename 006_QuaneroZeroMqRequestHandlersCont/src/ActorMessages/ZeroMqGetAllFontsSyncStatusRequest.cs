/*
 * Paging request for all sync statuses; both values are nullable, so an omitted value stays
 * distinguishable from any number.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetAllFontsSyncStatusRequest
{
    public int? Page { get; init; }
    public int? PageSize { get; init; }
}
