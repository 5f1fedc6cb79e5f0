/*
 * Runs an Akka actor that takes ZeroMQ requests about font sync conflicts, forwards them to a
 * supervisor actor and sends the results back to the requesting ZeroMQ client. Each request
 * handler validates the payload and Asks the supervisor. The reply is piped back to the actor
 * inside a private context record that also holds the original request context, and a second
 * handler turns that record into a ZeroMQ response. At construction the actor subscribes to two
 * supervisor change notifications and rebroadcasts them to ZeroMQ clients. In PostStop it
 * unsubscribes from both.
 */
using System.Text.Json;
using Akka.Actor;
using Akka.Event;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// The only field is the supervisor reference. Per-request data such as paging and activation id
/// travels inside the piped context records, so overlapping requests never share mutable state.
/// </summary>
public class ConflictResolutionZeroMqHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Receives every query, the override command, and the subscribe and unsubscribe messages.
    /// PostStop relies on it to undo the constructor's subscriptions.
    /// </summary>
    private readonly IActorRef _fontSyncSupervisor;

    public ConflictResolutionZeroMqHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef fontSyncSupervisor)
        : base(jsonParser, zeroMqClient)
    {
        _fontSyncSupervisor = fontSyncSupervisor;

        // Both subscriptions are fire-and-forget Tells that pass Self as the subscriber, and no
        // acknowledgement is awaited. Afterwards the supervisor can deliver ActiveConflictsChanged
        // and ConflictResolutionAttemptChanged, which the handlers registered below pick up.
        _fontSyncSupervisor.Tell(new SubscribeToActiveConflictsChanged(Self));
        _fontSyncSupervisor.Tell(new SubscribeToConflictResolutionAttemptChanged(Self));

        // Register ZeroMQ message handlers
        Receive<ZeroMqMessageWrapper<ZeroMqGetActiveConflictsRequest>>(HandleGetActiveConflicts, null);
        Receive<ZeroMqMessageWrapper<ZeroMqGetConflictResolutionHistoryRequest>>(HandleGetResolutionHistory, null);
        Receive<ZeroMqMessageWrapper<ZeroMqOverrideConflictDecisionRequest>>(HandleOverrideConflictDecision, null);

        // Register response message handlers
        Receive<GetActiveConflictsResponseContext>(HandleGetActiveConflictsResponse, null);
        Receive<GetResolutionHistoryResponseContext>(HandleGetResolutionHistoryResponse, null);
        Receive<OverrideConflictDecisionResponseContext>(HandleOverrideConflictDecisionResponse, null);
        // A single failure message type serves all three requests. It carries the response event
        // so HandleRequestFailed can tell which reply shape to send.
        Receive<RequestFailedContext>(HandleRequestFailed, null);

        // Handle actor messages from FontSyncSupervisor
        Receive<ActiveConflictsChanged>(HandleActiveConflictsChanged, null);
        Receive<ConflictResolutionAttemptChanged>(HandleResolutionAttemptChanged, null);

        // Handle failures
        Receive<Status.Failure>(HandleFailure, null);
    }

    private void HandleGetActiveConflicts(ZeroMqMessageWrapper<ZeroMqGetActiveConflictsRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get active conflicts", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            // If validation or reading the payload throws, control jumps to the catch block. An
            // error reply is sent at once and the supervisor is never asked.
            var request = GetValidatedData<ZeroMqGetActiveConflictsRequest>(wrapper);
            var page = request.Page;
            var pageSize = request.PageSize;

            Logger.Debug("Processing GetActiveConflicts request from {SenderId} (Page: {Page}, PageSize: {PageSize})",
                wrapper.Context.SenderId, page, pageSize);

            // The success and failure lambdas capture wrapper.Context, page and pageSize. The
            // reply handler needs those to address the response and compute pagination, because by
            // then this method has already returned.
            _fontSyncSupervisor.Ask<GetActiveConflictsResponse>(
                    new GetActiveConflicts(page, pageSize))
                .PipeTo(Self, success: response =>
                    new GetActiveConflictsResponseContext(response, wrapper.Context, page, pageSize),
                    failure: ex => new RequestFailedContext(ex, wrapper.Context,
                        ZeroMqResponseEvent.GetActiveConflictsResponse, null));

            // This log line records that the Ask was dispatched, not that a reply was sent. The
            // reply is only sent later, when the piped message is handled.
            Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get active conflicts", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetActiveConflicts request - {Reason}, CorrelationId: {CorrelationId}",
                "Get active conflicts", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            // The error reply uses the same response event as a success, so the client can match
            // it to its request.
            SendResponseToSender(wrapper,
                ZeroMqResponseEvent.GetActiveConflictsResponse,
                ConflictResolutionResponse.CreateError(ex.Message));
        }
    }

    private void HandleGetResolutionHistory(ZeroMqMessageWrapper<ZeroMqGetConflictResolutionHistoryRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get conflict resolution history", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            var request = GetValidatedData<ZeroMqGetConflictResolutionHistoryRequest>(wrapper);
            var page = request.Page;
            var pageSize = request.PageSize;

            Logger.Debug("Processing GetConflictResolutionHistory request from {SenderId} (Page: {Page}, PageSize: {PageSize})",
                wrapper.Context.SenderId, page, pageSize);

            // This follows the same Ask-and-pipe pattern as active conflicts. Here the supervisor
            // returns resolution attempts instead of conflicts, and both paging values are kept in
            // the context.
            _fontSyncSupervisor.Ask<GetConflictResolutionAttemptHistoryResponse>(
                    new GetConflictResolutionAttemptHistory(page, pageSize))
                .PipeTo(Self, success: response =>
                    new GetResolutionHistoryResponseContext(response, wrapper.Context, page, pageSize),
                    failure: ex => new RequestFailedContext(ex, wrapper.Context,
                        ZeroMqResponseEvent.GetConflictResolutionHistoryResponse, null));

            Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get conflict resolution history", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetConflictResolutionHistory request - {Reason}, CorrelationId: {CorrelationId}",
                "Get conflict resolution history", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            SendResponseToSender(wrapper,
                ZeroMqResponseEvent.GetConflictResolutionHistoryResponse,
                ConflictResolutionResponse.CreateError(ex.Message));
        }
    }

    /// <summary>
    /// These records are immutable carriers that pair a supervisor result with the request context
    /// it answers, so the actor can reply to the right sender without keeping any lookup state.
    /// </summary>
    private sealed record GetActiveConflictsResponseContext(
        GetActiveConflictsResponse Response,
        ZeroMqRequestContext RequestContext,
        int Page,
        int PageSize);

    private sealed record GetResolutionHistoryResponseContext(
        GetConflictResolutionAttemptHistoryResponse Response,
        ZeroMqRequestContext RequestContext,
        int Page,
        int PageSize);

    private sealed record OverrideConflictDecisionResponseContext(
        OverrideConflictDecisionResponse Response,
        ZeroMqRequestContext RequestContext,
        string RequestedActivationId);

    /// <summary>
    /// RequestedActivationId is null for the two list requests and is set only for override
    /// failures.
    /// </summary>
    private sealed record RequestFailedContext(
        Exception Cause,
        ZeroMqRequestContext RequestContext,
        ZeroMqResponseEvent ResponseEvent,
        string? RequestedActivationId);

    private void HandleRequestFailed(RequestFailedContext context)
    {
        Logger.Error(context.Cause, "ConflictResolution request failed, CorrelationId: {CorrelationId}",
            context.RequestContext.CorrelationId ?? "N/A");
        // Override replies use a different payload type from the list replies. This failure is
        // therefore built as a ZeroMqOverrideConflictDecisionResponse, and ActivationId falls back
        // to an empty string when none was captured.
        if (context.ResponseEvent == ZeroMqResponseEvent.OverrideConflictDecisionResponse)
        {
            SendResponseToSender(context.RequestContext,
                ZeroMqResponseEvent.OverrideConflictDecisionResponse,
                new ZeroMqOverrideConflictDecisionResponse
                {
                    Success = false,
                    Message = context.Cause.Message,
                    ActivationId = context.RequestedActivationId ?? string.Empty
                });
            return;
        }

        // Both list requests share ConflictResolutionResponse. Only the response event taken from
        // the context tells them apart.
        SendResponseToSender(context.RequestContext,
            context.ResponseEvent,
            ConflictResolutionResponse.CreateError(context.Cause.Message));
    }

    private void HandleGetActiveConflictsResponse(GetActiveConflictsResponseContext context)
    {
        // The supervisor can report a failure inside an otherwise successful Ask reply through
        // Exception. In that case an error is sent and no pagination is computed.
        if (context.Response.Exception != null)
        {
            Logger.Error(context.Response.Exception, "Error getting active conflicts");
            SendResponseToSender(context.RequestContext,
                ZeroMqResponseEvent.GetActiveConflictsResponse,
                ConflictResolutionResponse.CreateError(context.Response.Exception.Message));
            return;
        }

        var conflictItems = context.Response.Conflicts
            .Select(c => new ActiveConflictItem(c)).ToList();

        // conflictItems only holds the current page; TotalCount is the overall total
        var totalCount = context.Response.TotalCount;
        // The division is done in double, so the ceiling rounds a partial page up. For example, 45
        // items with a page size of 20 gives 2.25, which becomes 3 pages; page 3 then has
        // HasNextPage false and HasPreviousPage true. With 0 items there are 0 pages, so page 1
        // gets HasNextPage false.
        var totalPages = (int)Math.Ceiling(totalCount / (double)context.PageSize);

        // Page and PageSize are echoed back from the request, not from the supervisor, and
        // HasPreviousPage is true for any page above 1.
        var response = new ConflictResolutionResponse
        {
            Success = true,
            ActiveConflicts = conflictItems,
            Pagination = new PaginationInfo
            {
                Page = context.Page,
                PageSize = context.PageSize,
                TotalCount = totalCount,
                TotalPages = totalPages,
                HasNextPage = context.Page < totalPages,
                HasPreviousPage = context.Page > 1
            }
        };

        Logger.Debug("Sending GetActiveConflicts response with {Count} conflicts (Page: {Page}, TotalCount: {TotalCount})",
            conflictItems.Count, context.Page, context.Response.TotalCount);

        SendResponseToSender(context.RequestContext,
            ZeroMqResponseEvent.GetActiveConflictsResponse,
            response);
    }

    private void HandleGetResolutionHistoryResponse(GetResolutionHistoryResponseContext context)
    {
        if (context.Response.Exception != null)
        {
            Logger.Error(context.Response.Exception, "Error getting conflict resolution history");
            SendResponseToSender(context.RequestContext,
                ZeroMqResponseEvent.GetConflictResolutionHistoryResponse,
                ConflictResolutionResponse.CreateError(context.Response.Exception.Message));
            return;
        }

        var attemptItems = context.Response.Attempts
            .Select(a => new ResolutionAttemptItem(a)).ToList();

        // attemptItems only holds the current page; TotalCount is the overall total
        var totalCount = context.Response.TotalCount;
        // The formula matches the active-conflicts handler. For example, 7 attempts with a page
        // size of 5 gives 1.4, rounded up to 2 pages.
        var totalPages = (int)Math.Ceiling(totalCount / (double)context.PageSize);

        // The history list goes into ResolutionHistory instead of ActiveConflicts, inside the same
        // response type and pagination layout.
        var response = new ConflictResolutionResponse
        {
            Success = true,
            ResolutionHistory = attemptItems,
            Pagination = new PaginationInfo
            {
                Page = context.Page,
                PageSize = context.PageSize,
                TotalCount = totalCount,
                TotalPages = totalPages,
                HasNextPage = context.Page < totalPages,
                HasPreviousPage = context.Page > 1
            }
        };

        Logger.Debug("Sending GetConflictResolutionHistory response with {Count} attempts (Page: {Page}, TotalCount: {TotalCount})",
            attemptItems.Count, context.Page, context.Response.TotalCount);

        SendResponseToSender(context.RequestContext,
            ZeroMqResponseEvent.GetConflictResolutionHistoryResponse,
            response);
    }

    /// <summary>
    /// Unlike the list requests, this one changes state through the supervisor. Its reply always
    /// uses the override-specific response type, whether it succeeds or fails.
    /// </summary>
    private void HandleOverrideConflictDecision(ZeroMqMessageWrapper<ZeroMqOverrideConflictDecisionRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Override conflict decision", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            var request = GetValidatedData<ZeroMqOverrideConflictDecisionRequest>(wrapper);

            Logger.Debug("Processing OverrideConflictDecision request from {SenderId} for psName {PsName}",
                wrapper.Context.SenderId, request.PsName);

            // The four request fields are passed to the supervisor unchanged. ActivationId is also
            // captured in both lambdas, so the requested id is echoed back whichever way the Ask
            // ends.
            _fontSyncSupervisor.Ask<OverrideConflictDecisionResponse>(
                    new OverrideConflictDecision(
                        request.UserId,
                        request.PsName,
                        request.ActivationId,
                        request.StyleId))
                .PipeTo(Self, success: response =>
                    new OverrideConflictDecisionResponseContext(response, wrapper.Context, request.ActivationId),
                    failure: ex => new RequestFailedContext(ex, wrapper.Context,
                        ZeroMqResponseEvent.OverrideConflictDecisionResponse, request.ActivationId));

            Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                "Override conflict decision", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing OverrideConflictDecision request - {Reason}, CorrelationId: {CorrelationId}",
                "Override conflict decision", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            // ActivationId is left empty here because the exception may have been thrown before
            // the request was read.
            SendResponseToSender(wrapper,
                ZeroMqResponseEvent.OverrideConflictDecisionResponse,
                new ZeroMqOverrideConflictDecisionResponse
                {
                    Success = false,
                    Message = ex.Message,
                    ActivationId = string.Empty
                });
        }
    }

    private void HandleOverrideConflictDecisionResponse(OverrideConflictDecisionResponseContext context)
    {
        // On this path the reply's Message comes from the supervisor response, not from the
        // exception. The exception itself goes only to the log.
        if (context.Response.Exception != null)
        {
            Logger.Error(context.Response.Exception, "Error overriding conflict decision");
            // Include requested ActivationId in error response for frontend correlation
            SendResponseToSender(context.RequestContext,
                ZeroMqResponseEvent.OverrideConflictDecisionResponse,
                new ZeroMqOverrideConflictDecisionResponse
                {
                    Success = false,
                    Message = context.Response.Message,
                    ActivationId = context.RequestedActivationId
                });
            return;
        }

        // Success is copied from the supervisor, so a refusal reported without an exception still
        // reaches the client as Success false, with the supervisor's message.
        var response = new ZeroMqOverrideConflictDecisionResponse
        {
            Success = context.Response.Success,
            Message = context.Response.Message,
            ActivationId = context.RequestedActivationId
        };

        SendResponseToSender(context.RequestContext,
            ZeroMqResponseEvent.OverrideConflictDecisionResponse,
            response);
    }

    /// <summary>
    /// This handler receives pushes from the subscription made in the constructor, not replies to
    /// any request, so there is no sender to answer. The result goes out as a broadcast.
    /// </summary>
    private void HandleActiveConflictsChanged(ActiveConflictsChanged message)
    {
        // The broadcast carries no conflict data, only the UTC time at which this actor handled
        // the notification. The incoming message's contents are not used.
        var broadcast = new ActiveConflictsChangedBroadcast
        {
            ChangedAtUtc = DateTime.UtcNow
        };

        BroadcastEvent(ZeroMqBroadcastEvent.ActiveConflictsChanged, broadcast);
        Logger.Debug("Broadcasted ActiveConflictsChanged event");
    }

    private void HandleResolutionAttemptChanged(ConflictResolutionAttemptChanged message)
    {
        // Both lists from the notification are converted with the same ResolutionAttemptItem
        // mapping used for history pages, so broadcast entries match the items a history request
        // returns.
        var broadcast = new ConflictResolutionAttemptChangedBroadcast
        {
            Modified = message.Modified.Select(a => new ResolutionAttemptItem(a)).ToList(),
            Deleted = message.Deleted.Select(a => new ResolutionAttemptItem(a)).ToList()
        };

        BroadcastEvent(ZeroMqBroadcastEvent.ConflictResolutionAttemptChanged, broadcast);
        Logger.Debug("Broadcasted ConflictResolutionAttemptChanged event with {ModifiedCount} modified and {DeletedCount} deleted",
            broadcast.Modified.Count, broadcast.Deleted.Count);
    }

    /// <summary>
    /// This handler only logs and sends no reply, because a Status.Failure here carries no request
    /// context to reply to.
    /// </summary>
    private void HandleFailure(Status.Failure failure)
    {
        Logger.Error(failure.Cause, "ConflictResolution operation failed");
    }

    protected override void PostStop()
    {
        // These Tells mirror the two constructor subscriptions and are sent before base.PostStop
        // runs. Without them the supervisor would keep its subscriber entries for this actor after
        // it stops.
        _fontSyncSupervisor.Tell(new UnsubscribeFromActiveConflictsChanged(Self));
        _fontSyncSupervisor.Tell(new UnsubscribeFromConflictResolutionAttemptChanged(Self));

        Logger.Info("ConflictResolutionZeroMqHandler stopped and unsubscribed from conflict events");
        base.PostStop();
    }
}
