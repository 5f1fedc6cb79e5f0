/*
 * Answers get-updater-context requests by asking the auth-manager actor for the current auth
 * status. When a valid session exists, it replies with that session's user id and global customer
 * id. A validation exception already on the wrapper produces a failure reply with its message. A
 * non-valid state or a missing session produces a success reply with empty ids, and any exception
 * produces a failure reply with a fixed message. On every path, including early returns, the
 * sender is then told true.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

public class UpdaterContextRequestHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Injected directly through the constructor rather than resolved from a registry.
    /// </summary>
    private readonly IActorRef _authManagerActorRef;
    
    public UpdaterContextRequestHandler(IJsonParser jsonParser,
        IZeroMqClient zeroMqClient, IActorRef authManagerActorRef)
        : base(jsonParser, zeroMqClient)
    {
        _authManagerActorRef = authManagerActorRef;
        // ReceiveAsync keeps this actor from taking the next message until the awaited Ask has
        // finished.
        ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetUpdaterContextRequest>>(HandleGetUpdaterContextRequest);
    }

    private async Task HandleGetUpdaterContextRequest(ZeroMqMessageWrapper<ZeroMqGetUpdaterContextRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get updater context", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        try
        {
            // This wrapper-level validation error is checked before GetValidatedData. The early
            // return still reaches the finally block.
            if (wrapper.ValidationException != null)
            {
                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.GET_UPDATER_CONTEXT,
                    new UpdaterContextZmqResponse(false, string.Empty, string.Empty, wrapper.ValidationException.Message));

                Logger.Error("Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                    "Get updater context", DateTime.UtcNow, wrapper.ValidationException.Message,
                    wrapper.Context.CorrelationId ?? "N/A");
                return;
            }

            // The result is discarded; the call is made only so that a validation failure throws
            // into the catch.
            GetValidatedData(wrapper);

            // A failed Ask, or a reply of another type, ends up in the catch and produces the
            // generic failure reply.
            var authResponse = await _authManagerActorRef.Ask<GetAuthStatusResponse>(new GetAuthStatus());
            // Not being signed in is still a successful reply, just with empty user and customer
            // ids.
            if (authResponse.State != Quanero.AuthManager.Contracts.Enums.AuthState.Valid
                || authResponse.StateData.CurrentSession is null)
            {
                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.GET_UPDATER_CONTEXT,
                    new UpdaterContextZmqResponse(true, string.Empty, string.Empty));
                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get updater context", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
                return;
            }

            // The check above guarantees that CurrentSession is non-null here.
            UserInfo userInfo = authResponse.StateData.CurrentSession!.UserInfo;

            SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.GET_UPDATER_CONTEXT,
                new UpdaterContextZmqResponse(true, userInfo.UserId, userInfo.GlobalCustomerId));
            Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get updater context", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception e)
        {
            Logger.Error(e, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling GET_UPDATER_CONTEXT - {Reason}, CorrelationId: {CorrelationId}",
                "Get updater context", DateTime.UtcNow, e.Message, wrapper.Context.CorrelationId ?? "N/A");
            
            // The reply uses a fixed message, so the exception text appears only in the log.
            SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.GET_UPDATER_CONTEXT,
                new UpdaterContextZmqResponse(false, string.Empty, string.Empty, "Failed to read updater context"));
        }
        finally
        {
            // Runs after whichever reply was sent, as a completion signal to the asking sender.
            Sender.Tell(true);
        }
    }

}
