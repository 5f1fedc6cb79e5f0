/*
 * Record messages for fetching a user's fonts with optional filters and sorting, and for fetching
 * the fonts for a set of activation ids. Both responses fix DbId to RealmDb through an
 * expression-bodied property, whatever DbId the request carried.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Server.Services.Contracts.ActorMessages;

public record GetFontsMessage(
    string UserId,
    FiltersInput? FiltersInput,
    SortInput? SortInput,
    PaginationInput PaginationInput,
    DbId DbId,
    IActorRef? ReplyTo);

public record GetPaginatedFontsResponse(
    IList<FontDisplayMetadata> Fonts,
    int PageSize,
    Exception? Exception)
    : IDbResponseMessage
{
    public DbId DbId => DbId.RealmDb;
}

public record GetFontsForActivationsMessage(
    IList<string> ActivationIds,
    DbId DbId,
    IActorRef? ReplyTo);

public record GetFontsForActivationsResponse(
    Dictionary<string, FontDisplayMetadata> Fonts,
    Exception? Exception)
    : IDbResponseMessage
{
    public DbId DbId => DbId.RealmDb;
}
