/*
 * Generic update request: unlike the other messages here, the caller picks the DbId, and TEntity
 * must be a reference type.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpdateEntity<TEntity>(DbId dbId, TEntity entity, IActorRef? replyTo = null) : IDbRequestMessage
    where TEntity : class
{
    public DbId DbId { get; } = dbId;
    public TEntity Entity { get; } = entity;
    public IActorRef? ReplyTo { get; } = replyTo;
}
