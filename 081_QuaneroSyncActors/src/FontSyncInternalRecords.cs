/*
 * Message records for the font cleanup actors and the worker cleanup supervisor. Most internal
 * records pair a database response or a result with the ReplyTo actor reference, so the original
 * requester can be answered once that result arrives as a message.
 */
using Akka.Actor;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Actors;

// Cleanup Actor Records

internal sealed record GetAllCleanupProgressContext(
    FindAllEntitiesResponse<FontCleanUpProgress> Response,
    IActorRef ReplyTo);

internal sealed record DeactivateCleanupCompleted(IActorRef ReplyTo);

internal sealed record DeactivateCleanupAfterDelete(IActorRef ReplyTo);

internal sealed record PublishCleanupProgressContext(
    FindAllEntitiesResponse<FontCleanUpProgress> Response);

// Worker Cleanup Supervisor Records

public sealed record StartCleanup();

public sealed record StopWorker();

internal sealed record WorkerStoppedContext(
    string UserId,
    bool WasStopped,
    IActorRef ReplyTo);

public sealed record WorkerCompleted(string UserId);

/// <summary>
/// Carries the failed paths alongside ReplyTo so both travel together in one completion message.
/// </summary>
internal sealed record CleanupAllFontsCompleted(
    IActorRef ReplyTo,
    List<string> OriginalFailedPaths);

internal sealed record StartCleanupInAllWorkers();

/// <summary>
/// Holds the user, the workspace and the font-count response together with ReplyTo in one message.
/// </summary>
internal sealed record PrepareCleanupContext(
    string UserId,
    string WorkspaceName,
    GetFontsCountToCleanupForUserResponse CountResponse,
    IActorRef ReplyTo);

internal sealed record ActivateCleanupContext(
    FindAllEntitiesResponse<FontCleanUpProgress> Response,
    IActorRef ReplyTo);

internal sealed record StopCleanupContext(
    string UserId,
    bool WasStopped,
    IActorRef ReplyTo);

internal sealed record GetCleanupProgressContext(
    string UserId,
    FindEntityByIdResponse<FontCleanUpProgress> ProgressResponse,
    IActorRef ReplyTo);
