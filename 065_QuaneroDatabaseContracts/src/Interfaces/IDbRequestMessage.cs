using Akka.Actor;
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// An interface for database request messages.
/// </summary>
public interface IDbRequestMessage
{
    /// <summary>
    /// Gets the ID of the database.
    /// </summary>
    /// <value>
    /// The ID of the database.
    /// </value>
    DbId DbId { get; }

    /// <summary>
    /// Gets the reply-to actor reference.
    /// This property represents the actor reference to which the reply should be sent.
    /// </summary>
    IActorRef ReplyTo { get; }
}
