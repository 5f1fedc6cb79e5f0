/*
 * Connects ZeroMQ clients to a font sync supervisor actor. Incoming progress queries are forwarded
 * to the supervisor with Ask, and the reply or failure is piped back to this actor as a message
 * that carries the original request context, so the answer can be written to ZeroMQ later. The
 * actor also subscribes to cleanup and sync progress changes when it is constructed, unsubscribes
 * in PostStop, and rebroadcasts each change to ZeroMQ. Each incoming request and each progress
 * event is acknowledged to its sender with true.
 */
using System;
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    public class WorkspaceSwitchHandler :
        BaseZeroMqHandler
    {
        /// <summary>
        /// Answers the two progress queries and also receives the subscribe and unsubscribe
        /// messages for progress changes.
        /// </summary>
        private readonly IActorRef _fontSyncSupervisor;
        public WorkspaceSwitchHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IActorRef fontSyncSupervisor) : base(jsonParser, zeroMqClient)
        {
            _fontSyncSupervisor = fontSyncSupervisor;

            // Subscriptions are sent from the constructor, so progress changes can arrive as soon
            // as the actor runs; the two unsubscribe messages in PostStop pair with them.
            _fontSyncSupervisor.Tell(new SubscribeToCleanupProgressChanged(Self));
            _fontSyncSupervisor.Tell(new SubscribeToSyncProgressChanged(Self));

            // Handlers come in pairs: a ZeroMQ request starts an Ask, and the matching
            // ResponseContext, or the shared RequestFailure, finishes it when the piped result
            // comes back through the mailbox.
            Receive<ZeroMqMessageWrapper<ZeroMqGetAllCleanupProgressRequest>>(HandleGetAllCleanupProgress);
            Receive<ZeroMqMessageWrapper<ZeroMqGetSyncProgressRequest>>(HandleGetSyncProgress);
            Receive<ResponseContext<GetAllCleanupProgressResponse>>(HandleGetAllCleanupProgressResponse);
            Receive<ResponseContext<GetSyncProgressResponse>>(HandleGetSyncProgressResponse);
            Receive<RequestFailure>(HandleRequestFailure);
            Receive<CleanupProgressChanged>(HandleCleanupProgressChanged);
            Receive<SyncProgressChanged>(HandleSyncProgressChanged);
            Receive<Status.Failure>(HandleFailure);
        }

        protected override void PostStop()
        {
            // Pairs with the two subscriptions made in the constructor; both are sent before
            // base.PostStop runs.
            _fontSyncSupervisor.Tell(new UnsubscribeFromCleanupProgressChanged(Self));
            _fontSyncSupervisor.Tell(new UnsubscribeFromSyncProgressChanged(Self));
            base.PostStop();
        }

        private void HandleGetAllCleanupProgressResponse(ResponseContext<GetAllCleanupProgressResponse> context)
        {
            Logger.Debug("Received GetAllCleanupProgressResponse");
            // Runs after the piped Ask completes, so Sender no longer refers to the requester; the
            // request context and original sender stored in the message are used instead.
            SendResponseToZeroMq(context.RequestContext, context.ResponseEvent, context.OriginalSender, context.Response);
        }

        private void HandleGetSyncProgressResponse(ResponseContext<GetSyncProgressResponse> context)
        {
            Logger.Debug("Received GetSyncProgressResponse");
            SendResponseToZeroMq(context.RequestContext, context.ResponseEvent, context.OriginalSender, context.Response);
        }

        private void HandleGetAllCleanupProgress(ZeroMqMessageWrapper<ZeroMqGetAllCleanupProgressRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}", "Get all cleanup progress", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            // Captured because the success and failure lambdas run after this handler returns,
            // when Sender will refer to whatever message is being processed at that time.
            var originalSender = Sender;

            try
            {
                // A validation error recorded on the wrapper is rethrown so it follows the same
                // catch path as other errors and produces an error response instead of an Ask.
                if (wrapper.ValidationException != null)
                {
                    throw wrapper.ValidationException;
                }

                Logger.Debug("Processing HandleGetAllCleanupProgress request from {SenderId}", wrapper.Context.SenderId);

                var requestData = new GetAllCleanupProgress();

                // The Ask is not awaited. PipeTo turns the supervisor's reply into a
                // ResponseContext, or a fault into a RequestFailure, and delivers it to Self as a
                // new message, so this handler returns at once.
                _fontSyncSupervisor.Ask<GetAllCleanupProgressResponse>(requestData)
                  .PipeTo(Self,
                  success: response => new ResponseContext<GetAllCleanupProgressResponse>(response, wrapper.Context, originalSender, ZeroMqResponseEvent.GetAllCleanupProgressResponse),
                  failure: ex => new RequestFailure(wrapper.Context, originalSender, ZeroMqResponseEvent.GetAllCleanupProgressResponse, ex));

                Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}", "Get all cleanup progress",
                    DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetAllCleanupProgress request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get all cleanup progress", DateTime.UtcNow, e.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.GetAllCleanupProgressResponse, e.Message);
            }
            finally
            {
                // The true acknowledgement is sent on every path, including validation failures,
                // and before the supervisor has replied.
                originalSender.Tell(true);
            }
        }

        private void HandleGetSyncProgress(ZeroMqMessageWrapper<ZeroMqGetSyncProgressRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}", "Get sync progress", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;

            try
            {
                if (wrapper.ValidationException != null)
                {
                    throw wrapper.ValidationException;
                }

                Logger.Debug("Processing HandleGetSyncProgress request from {SenderId}", wrapper.Context.SenderId);

                var requestData = new GetSyncProgress();

                // Both outcomes are tagged with GetSyncProgressResponse, so either handler answers
                // on the correct ZeroMQ event.
                _fontSyncSupervisor.Ask<GetSyncProgressResponse>(requestData)
                  .PipeTo(Self,
                  success: response => new ResponseContext<GetSyncProgressResponse>(response, wrapper.Context, originalSender, ZeroMqResponseEvent.GetSyncProgressResponse),
                  failure: ex => new RequestFailure(wrapper.Context, originalSender, ZeroMqResponseEvent.GetSyncProgressResponse, ex));

                Logger.Info("Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}", "Get sync progress",
                    DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetSyncProgress request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get sync progress", DateTime.UtcNow, e.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.GetSyncProgressResponse, e.Message);
            }
            finally
            {
                originalSender.Tell(true);
            }
        }

        private void HandleRequestFailure(RequestFailure failure)
        {
            Logger.Error(failure.Exception, "Request failed for {SenderId}, correlationId: {CorrelationId}",
                failure.RequestContext.SenderId, failure.RequestContext.CorrelationId ?? "N/A");
            // GetBaseException takes the innermost exception, so a failure wrapped inside another
            // exception reports the inner message.
            var response = new
            {
                success = false,
                message = failure.Exception.GetBaseException()?.Message ?? failure.Exception.Message
            };

            SendResponseToSender(failure.RequestContext, failure.ResponseEvent, response);
        }

        private void HandleCleanupProgressChanged(CleanupProgressChanged message)
        {
            // Each change is rebroadcast as it arrives, with no filtering, and the sender then
            // gets true.
            BroadcastEvent(ZeroMqBroadcastEvent.CleanupProgressChangedBroadcastEvent, message);
            Sender.Tell(true);
        }

        private void HandleSyncProgressChanged(SyncProgressChanged message)
        {
            BroadcastEvent(ZeroMqBroadcastEvent.SyncProgressChangedBroadcastEvent, message);
            Sender.Tell(true);
        }

        private void HandleFailure(Status.Failure failure)
        {
            // Failures delivered as Status.Failure are only logged; no ZeroMQ response is sent for
            // them.
            Logger.Error(failure.Cause,
                "WorkspaceSwitchHandler operation failed during workspace switch / cleanup progress handling");
        }
    }
}
