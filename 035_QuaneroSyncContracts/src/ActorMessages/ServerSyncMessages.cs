/*
 * Defines Akka actor messages in groups of three: an event record plus a subscribe record and an
 * unsubscribe record for it. Each event passes nameof of itself to ForwardMessageBase. Its
 * subscribe and unsubscribe records pass that same nameof string, along with the subscriber's
 * IActorRef, to their base records. The shared string is the key that ties a subscription to its
 * event.
 */
using Quanero.Shareable.Contracts.Messages;
using Quanero.Sync.Contracts.Enums;
using Akka.Actor;

namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Renaming this record changes the key string for the event and for both of its subscription
/// records together, because all three use nameof of it.
/// </summary>
public record ServerSyncStreamStatusChanged(
    ServerSyncStreamStatus Status,
    DateTimeOffset StateChangedAt) : ForwardMessageBase(nameof(ServerSyncStreamStatusChanged));

public record SubscribeToServerSyncStreamStatusChanged(IActorRef Subscriber)
    : SubscribeMessage(nameof(ServerSyncStreamStatusChanged), Subscriber);

public record UnsubscribeFromServerSyncStreamStatusChanged(IActorRef Subscriber)
    : UnSubscribeMessage(nameof(ServerSyncStreamStatusChanged), Subscriber);

public record DeltaSyncCompleted(DateTimeOffset CompletedAt, bool Success)
    : ForwardMessageBase(nameof(DeltaSyncCompleted));

public record SubscribeToDeltaSyncCompleted(IActorRef Subscriber)
    : SubscribeMessage(nameof(DeltaSyncCompleted), Subscriber);

public record UnsubscribeFromDeltaSyncCompleted(IActorRef Subscriber)
    : UnSubscribeMessage(nameof(DeltaSyncCompleted), Subscriber);

/// <summary>
/// Has no parameters, so the message carries only its key string and no data.
/// </summary>
public record ActiveConflictsChanged() : ForwardMessageBase(nameof(ActiveConflictsChanged));

public record SubscribeToActiveConflictsChanged(IActorRef Subscriber)
    : SubscribeMessage(nameof(ActiveConflictsChanged), Subscriber);

public record UnsubscribeFromActiveConflictsChanged(IActorRef Subscriber)
    : UnSubscribeMessage(nameof(ActiveConflictsChanged), Subscriber);

/// <summary>
/// Modified and Deleted are separate lists of the unified resolution attempt model, so one message
/// can report both kinds of change at once.
/// </summary>
public record ConflictResolutionAttemptChanged(
    IReadOnlyList<Database.Contracts.Models.Unified.FontConflictResolutionAttempt> Modified,
    IReadOnlyList<Database.Contracts.Models.Unified.FontConflictResolutionAttempt> Deleted)
    : ForwardMessageBase(nameof(ConflictResolutionAttemptChanged));

public record SubscribeToConflictResolutionAttemptChanged(IActorRef Subscriber)
    : SubscribeMessage(nameof(ConflictResolutionAttemptChanged), Subscriber);

public record UnsubscribeFromConflictResolutionAttemptChanged(IActorRef Subscriber)
    : UnSubscribeMessage(nameof(ConflictResolutionAttemptChanged), Subscriber);
