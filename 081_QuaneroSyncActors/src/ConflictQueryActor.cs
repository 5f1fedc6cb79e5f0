/*
 * Handles font-conflict queries and user override decisions inside an Akka actor, and passes
 * repository change notifications on to a pub/sub actor. Each query becomes a paged request to the
 * CRUD database actor, and the reply is mapped to a response message and piped back to the
 * original sender. An override looks up the activation record, saves a user font preference, then
 * asks the parent actor to activate that font. Repository events are turned into messages the
 * actor sends to itself, and its receive handlers forward them to the pub/sub actor. PostStop
 * detaches those event handlers.
 */
using Akka.Actor;
using Quanero.Database.Contracts;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Sync.Contracts.ActorMessages;
using System;
using System.Threading.Tasks;

namespace Quanero.Sync.Actors;

public class ConflictQueryActor : ReceiveActor
{
    private readonly IActiveFontConflictsRepository _conflictsRepo;
    private readonly IFontConflictResolutionAttemptRepository _attemptRepo;
    private readonly IActorRef _crudDbActor;
    /// <summary>
    /// Self is cached here because the repository event handlers may run outside message
    /// processing, where Self is not available in Akka.
    /// </summary>
    private readonly IActorRef _self;
    private readonly IActorRef _pubSubActor;

    /// <summary>
    /// The pub/sub actor comes from FontSyncSupervisor; repositories and the resolver from the
    /// Akka DI resolver. Repository change events are republished to the pub/sub actor.
    /// </summary>
    public ConflictQueryActor(
        IActiveFontConflictsRepository conflictsRepo,
        IFontConflictResolutionAttemptRepository attemptRepo,
        Quanero.Shareable.Contracts.Interfaces.IActorDependencyResolver actorDependencyResolver,
        IActorRef pubSubActor)
    {
        _conflictsRepo = conflictsRepo;
        _attemptRepo = attemptRepo;
        _crudDbActor = Quanero.Shareable.Core.Extensions.ActorDependencyResolverExtensions.GetRequiredActor(
            actorDependencyResolver, Quanero.Shareable.Contracts.Enums.ActorRegistry.CrudDbActor);
        _pubSubActor = pubSubActor;
        _self = Self;

        // These subscriptions are removed in PostStop; otherwise the repositories would keep
        // calling this actor's handlers after it stops.
        _conflictsRepo.ConflictsChanged += OnConflictsChanged;
        _attemptRepo.AttemptsChanged += OnAttemptsChanged;

        Receive<GetActiveConflicts>(HandleGetActiveConflicts);
        Receive<GetConflictResolutionAttemptHistory>(HandleGetAttemptHistory);
        ReceiveAsync<OverrideConflictDecision>(HandleOverrideConflictDecisionAsync);
        // Change messages are forwarded unchanged, with this actor as the implicit sender.
        Receive<ActiveConflictsChanged>(message => _pubSubActor.Tell(message));
        Receive<ConflictResolutionAttemptChanged>(message => _pubSubActor.Tell(message));
    }

    private void OnConflictsChanged(object sender, EventArgs e)
    {
        // Sending to itself moves the event into the mailbox, so forwarding to the pub/sub actor
        // happens during normal message handling.
        _self.Tell(new ActiveConflictsChanged(), _self);
    }

    private void OnAttemptsChanged(object sender, Database.Contracts.Events.FontConflictResolutionAttemptChangedEventArgs e)
    {
        // The Modified and Deleted values from the event args are copied into the message, so
        // subscribers learn what changed.
        _self.Tell(new ConflictResolutionAttemptChanged(e.Modified, e.Deleted), _self);
    }

    private void HandleGetActiveConflicts(GetActiveConflicts message)
    {
        // Page and page size are passed through as received; no range checks happen here.
        var pagination = new Database.Contracts.Requests.PaginationInput
        {
            Page = message.Page,
            PageSize = message.PageSize
        };

        // Sender is captured before the Ask because the PipeTo callbacks run after this handler
        // returns, when Sender may belong to another message.
        var sender = Sender;

        // A faulted Ask task goes to the failure branch; a reply that carries its own Exception is
        // turned into a failure by MapActiveConflictsResponse.
        _crudDbActor.Ask<Database.Contracts.ActorMessages.GetActiveFontConflictsResponse>(
            new Database.Contracts.ActorMessages.GetActiveFontConflicts(pagination, null))
            .PipeTo(sender,
                success: dbResponse => MapActiveConflictsResponse(dbResponse),
                failure: ex => new GetActiveConflictsResponse
                {
                    Success = false,
                    Exception = ex
                });
    }

    private void HandleGetAttemptHistory(GetConflictResolutionAttemptHistory message)
    {
        var pagination = new Database.Contracts.Requests.PaginationInput
        {
            Page = message.Page,
            PageSize = message.PageSize
        };

        var sender = Sender;

        // Follows the same capture, Ask and PipeTo pattern as HandleGetActiveConflicts, for
        // attempt history.
        _crudDbActor.Ask<Database.Contracts.ActorMessages.GetConflictResolutionHistoryResponse>(
            new Database.Contracts.ActorMessages.GetConflictResolutionHistory(pagination, null))
            .PipeTo(sender,
                success: dbResponse => MapConflictResolutionHistoryResponse(dbResponse),
                failure: ex => new GetConflictResolutionAttemptHistoryResponse
                {
                    Success = false,
                    Exception = ex
                });
    }

    /// <summary>
    /// ReceiveAsync holds the mailbox until this task completes, so Sender still refers to the
    /// requester after each await.
    /// </summary>
    private async Task HandleOverrideConflictDecisionAsync(OverrideConflictDecision message)
    {
        var activationRecordResponse = await _crudDbActor.Ask<Database.Contracts.ActorMessages.GetActivationRecordsByIdsResponse>(
            new Database.Contracts.ActorMessages.GetActivationRecordsByIds(new[] { message.ActivationId }, null));

        // Only the requested id is fetched, and a missing entry yields null, which produces the
        // not-found reply.
        var activationRecord =
            activationRecordResponse.ActivationRecords.GetValueOrDefault(message.ActivationId);

        if (activationRecord == null)
        {
            Sender.Tell(new OverrideConflictDecisionResponse(false, "Activation record not found.", null));
            return;
        }

        // The preference id is built by BuildId from PsName and UserId, and the timestamp is taken
        // in UTC.
        var preference = new UserFontPreference(
            UserFontPreference.BuildId(message.PsName, message.UserId),
            message.PsName,
            message.UserId,
            message.ActivationId,
            DateTime.UtcNow);

        // 1. Save User Font Preference via CrudDbActor
        var upsertPreferenceResponse = await _crudDbActor.Ask<Database.Contracts.ActorMessages.UpsertUserFontPreferenceResponse>(
            new Database.Contracts.ActorMessages.UpsertUserFontPreference(preference, null));

        // Returning here means no activation is requested unless the preference was saved first.
        if (upsertPreferenceResponse.Exception != null)
        {
            Sender.Tell(new OverrideConflictDecisionResponse(false, upsertPreferenceResponse.Exception.Message, upsertPreferenceResponse.Exception));
            return;
        }

        // 2. Activate the chosen version
        var activateFontMessage = new ActivateFont
        {
            FontMd5 = activationRecord.FontMd5,
            CorrelationId = Guid.NewGuid().ToString(),
            Source = Database.Contracts.Enums.RequestSource.ConflictOverride,
            PsName = message.PsName,
            StyleId = message.StyleId,
            UserId = message.UserId,
            FontSource = activationRecord.Source,
            ActivationId = message.ActivationId
        };

        // The activation is sent to the parent without waiting for it. FontMd5 and the font source
        // come from the stored record, and each override gets a fresh correlation id.
        Context.Parent.Tell(new ActivateFonts(new[] { activateFontMessage }));

        // 3. Reply to complete the request
        Sender.Tell(new OverrideConflictDecisionResponse(true, "User font preference saved and activation requested.", null));
    }

    /// <summary>
    /// A reply carrying an Exception becomes a failure response with no conflicts. Otherwise the
    /// conflicts and total count are copied across.
    /// </summary>
    private GetActiveConflictsResponse MapActiveConflictsResponse(Database.Contracts.ActorMessages.GetActiveFontConflictsResponse dbResponse)
    {
        if (dbResponse.Exception != null)
        {
            return new GetActiveConflictsResponse
            {
                Success = false,
                Exception = dbResponse.Exception
            };
        }

        return new GetActiveConflictsResponse
        {
            Success = true,
            Conflicts = dbResponse.Conflicts,
            TotalCount = dbResponse.TotalCount
        };
    }

    /// <summary>
    /// Mirrors MapActiveConflictsResponse, copying attempts and total count only when the reply
    /// carries no Exception.
    /// </summary>
    private GetConflictResolutionAttemptHistoryResponse MapConflictResolutionHistoryResponse(Database.Contracts.ActorMessages.GetConflictResolutionHistoryResponse dbResponse)
    {
        if (dbResponse.Exception != null)
        {
            return new GetConflictResolutionAttemptHistoryResponse
            {
                Success = false,
                Exception = dbResponse.Exception
            };
        }

        return new GetConflictResolutionAttemptHistoryResponse
        {
            Success = true,
            Attempts = dbResponse.Attempts,
            TotalCount = dbResponse.TotalCount
        };
    }

    protected override void PostStop()
    {
        // Handlers are detached before base.PostStop runs, so no further events are turned into
        // messages to this stopped actor.
        _conflictsRepo.ConflictsChanged -= OnConflictsChanged;
        _attemptRepo.AttemptsChanged -= OnAttemptsChanged;
        base.PostStop();
    }
}
