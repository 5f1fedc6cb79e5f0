/*
 * Bridges ZeroMQ clients and the auth supervisor actor in both directions. Each wrapped request is
 * validated, turned into the matching supervisor command and sent with Ask. The result is piped
 * back to this actor as a ResponseContext on success or a RequestFailure on fault, and both carry
 * the request context, the original sender and the response event so the reply can be routed
 * later. Each request handler acknowledges its sender with true as soon as it has forwarded the
 * command or sent an error, without waiting for the supervisor's answer. The actor also subscribes
 * to three supervisor event streams at start, rebroadcasts each event over ZeroMQ, and
 * unsubscribes at stop.
 */
using Akka.Actor;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using static Quanero.ZeroMqRequestHandlers.Handlers.BaseZeroMqHandler;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// ZeroMQ request handler for Authentication (AuthManager) operations.
    /// All requests delegate to AuthManagerSupervisor.
    /// </summary>
    public class AuthRequestHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// The one actor that every Ask, subscribe and unsubscribe message in this class is sent
        /// to. It is set once in the constructor, and each request type maps to exactly one command
        /// sent to it.
        /// </summary>
        private readonly IActorRef _authManagerSupervisor;

        // Log format templates for workflow tracking
        private const string WorkflowStartsLogTemplate = "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}";
        /// <summary>
        /// Both templates take a workflow name, a UTC timestamp and a correlation id, and every
        /// handler passes "N/A" when the correlation id is null. The "processed" entry is written
        /// right after the Ask is issued, so it marks when the request was forwarded, not when the
        /// supervisor answered.
        /// </summary>
        private const string WorkflowProcessedLogTemplate = "Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}";

        /// <summary>
        /// The parser and client go to the base class, which uses them for validation, replies and
        /// broadcasts. The supervisor reference is kept here and also used in PreStart and
        /// PostStop.
        /// </summary>
        public AuthRequestHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IActorRef authManagerSupervisor)
            : base(jsonParser, zeroMqClient)
        {
            // PreStart and PostStop read this field, so it must be assigned here and not later.
            _authManagerSupervisor = authManagerSupervisor;

            // Register ZeroMQ request handlers
            Receive<ZeroMqMessageWrapper<ZeroMqGetAuthStatusRequest>>(HandleGetAuthStatusRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqStartLoginRequest>>(HandleStartLoginRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqCompleteLoginRequest>>(HandleCompleteLoginRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqCancelLoginRequest>>(HandleCancelLoginRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqRefreshTokenRequest>>(HandleRefreshTokenRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqRefreshUserInfoRequest>>(HandleRefreshUserInfoRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqStartLogoutRequest>>(HandleStartLogoutRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqSwitchWorkspaceRequest>>(HandleSwitchWorkspaceRequest);

            // Register internal actor responses (from AuthManagerSupervisor)
            Receive<ResponseContext<GetAuthStatusResponse>>(HandleGetAuthStatusResponse);
            Receive<ResponseContext<StartLoginResponse>>(HandleStartLoginResponse);
            Receive<ResponseContext<CompleteLoginResponse>>(HandleCompleteLoginResponse);
            Receive<ResponseContext<CancelLoginResponse>>(HandleCancelLoginResponse);
            Receive<ResponseContext<RefreshTokenResponse>>(HandleRefreshTokenResponse);
            Receive<ResponseContext<RefreshUserInfoResponse>>(HandleRefreshUserInfoResponse);
            Receive<ResponseContext<StartLogoutResponse>>(HandleStartLogoutResponse);
            Receive<ResponseContext<SwitchWorkspaceResponse>>(HandleSwitchWorkspaceResponse);

            // Register event handlers for broadcasting AuthManager events
            Receive<AuthStateChanged>(HandleAuthStateChanged);
            Receive<AccessTokenRefreshed>(HandleAccessTokenRefreshed);
            Receive<UserInfoUpdated>(HandleUserInfoUpdated);

            // Register failure handlers
            Receive<RequestFailure>(HandleRequestFailure);
            // Status.Failure arrives when a piped task faults without a failure mapping. It carries
            // no request context, so it can only be logged.
            Receive<Status.Failure>(HandleFailure);
        }

        // ==================== Event Handlers (AuthManager → ZeroMQ) ====================

        /// <summary>
        /// Handle AuthStateChanged event from AuthManager
        /// </summary>
        private void HandleAuthStateChanged(AuthStateChanged message)
        {
            // The event object itself is passed as the broadcast payload, under the
            // AccessTokenRefreshed-independent AuthStateChanged event name.
            BroadcastEvent(ZeroMqBroadcastEvent.AuthStateChanged, message);
            // Confirms receipt to whoever delivered the event. Sender is read directly because
            // nothing async runs before this line.
            Sender.Tell(true);
        }



        /// <summary>
        /// Handle AccessTokenRefreshed event from AuthManager
        /// </summary>
        private void HandleAccessTokenRefreshed(AccessTokenRefreshed message)
        {
            // Same pattern as the auth state handler: broadcast first, then acknowledge with true.
            BroadcastEvent(ZeroMqBroadcastEvent.AccessTokenRefreshed, message);
            Sender.Tell(true);
        }

        /// <summary>
        /// Forwards to the supervisor and returns at once. The answer comes back to Self as a
        /// ResponseContext and is replied from HandleGetAuthStatusResponse. Every request handler
        /// follows this shape.
        /// </summary>
        private void HandleGetAuthStatusRequest(ZeroMqMessageWrapper<ZeroMqGetAuthStatusRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Get auth status", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            // Sender is only valid while this message is being handled. It is copied here because
            // the PipeTo mappings run later on another thread, and the finally block needs the
            // same reference.
            var originalSender = Sender;
            try
            {
                // Any exception thrown here skips the Ask entirely and goes to the catch block.
                // The client then gets an error response instead of a supervisor answer.
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing GetAuthStatus request from {SenderId}", wrapper.Context.SenderId);

                // If the Ask faults or times out, PipeTo delivers a RequestFailure carrying the
                // request context, and HandleRequestFailure replies with an error. The lambdas read
                // only captured values, never actor state, because they run outside the actor's
                // message loop.
                _authManagerSupervisor.Ask<GetAuthStatusResponse>(new GetAuthStatus())
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<GetAuthStatusResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.GetAuthStatusResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.GetAuthStatusResponse,
                            ex));

                // When this line runs, the supervisor may not have replied yet. The real reply
                // arrives later through HandleGetAuthStatusResponse or HandleRequestFailure.
                Logger.Info(WorkflowProcessedLogTemplate, "Get auth status", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetAuthStatus request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get auth status", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                // The whole wrapper is passed so the base class can address the error reply to the
                // same client, using GetAuthStatusResponse as the event name.
                SendErrorResponse(wrapper, ZeroMqResponseEvent.GetAuthStatusResponse, ex.Message);
            }
            finally
            {
                // The acknowledgement runs on every path, after any error response has been sent.
                // A caller that waits for true is released even when validation failed. The
                // null-conditional skips the call when there is no sender reference.
                originalSender?.Tell(true);
            }
        }

        private void HandleStartLoginRequest(ZeroMqMessageWrapper<ZeroMqStartLoginRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Start login", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing StartLogin request from {SenderId}", wrapper.Context.SenderId);

                // Two optional fields get defaults here and the rest pass through as they are. For
                // example, a request without openBrowser and without a tray version becomes
                // StartLogin(expiry, true, "", lang, orgId). The expiry, language and org id reach
                // the supervisor even when they are null or empty.
                _authManagerSupervisor.Ask<StartLoginResponse>(
                    new StartLogin(
                        data.CodeChallengeExpirySeconds,
                        data.OpenBrowser ?? true,
                        data.XTrayVersion ?? string.Empty,
                        data.Lang,
                        data.OrgId))
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<StartLoginResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.StartLoginResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.StartLoginResponse,
                            ex));

                // Logged once the StartLogin command is in flight. A failed login is reported
                // later through the response or failure handler, not here.
                Logger.Info(WorkflowProcessedLogTemplate, "Start login", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing StartLogin request - {Reason}, CorrelationId: {CorrelationId}",
                    "Start login", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.StartLoginResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        private void HandleCompleteLoginRequest(ZeroMqMessageWrapper<ZeroMqCompleteLoginRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Complete login", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing CompleteLogin request from {SenderId}", wrapper.Context.SenderId);

                // Code, state, error code and error description are copied unchanged from the
                // validated request. This handler does not check which of them are set, so a
                // request that reports an error and a request that carries a code take the same
                // path.
                _authManagerSupervisor.Ask<CompleteLoginResponse>(
                    new CompleteLogin(
                        data.Code,
                        data.State,
                        data.ErrorCode,
                        data.ErrorDescription))
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<CompleteLoginResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.CompleteLoginResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.CompleteLoginResponse,
                            ex));

                Logger.Info(WorkflowProcessedLogTemplate, "Complete login", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing CompleteLogin request - {Reason}, CorrelationId: {CorrelationId}",
                    "Complete login", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.CompleteLoginResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        private void HandleCancelLoginRequest(ZeroMqMessageWrapper<ZeroMqCancelLoginRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Cancel login", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                // Validation still runs before the command is built. A request that
                // GetValidatedData rejects therefore never sends CancelLogin and is answered
                // through the catch block.
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing CancelLogin request from {SenderId}", wrapper.Context.SenderId);

                // CancelLogin carries no fields, so nothing from the request body reaches the
                // supervisor. Only the request context and sender captured in the mappings tie the
                // reply to this client.
                _authManagerSupervisor.Ask<CancelLoginResponse>(new CancelLogin())
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<CancelLoginResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.CancelLoginResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.CancelLoginResponse,
                            ex));

                Logger.Info(WorkflowProcessedLogTemplate, "Cancel login", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing CancelLogin request - {Reason}, CorrelationId: {CorrelationId}",
                    "Cancel login", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.CancelLoginResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        private void HandleRefreshTokenRequest(ZeroMqMessageWrapper<ZeroMqRefreshTokenRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Refresh token", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing RefreshToken request from {SenderId}", wrapper.Context.SenderId);

                // RefreshToken is sent without arguments. The refreshed token comes back in the
                // RefreshTokenResponse, and subscribers also receive an AccessTokenRefreshed
                // broadcast if the supervisor publishes that event.
                _authManagerSupervisor.Ask<RefreshTokenResponse>(new RefreshToken())
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<RefreshTokenResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.RefreshTokenResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.RefreshTokenResponse,
                            ex));

                Logger.Info(WorkflowProcessedLogTemplate, "Refresh token", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing RefreshToken request - {Reason}, CorrelationId: {CorrelationId}",
                    "Refresh token", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.RefreshTokenResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        /// <summary>
        /// Like the other forwarders, this one pipes with separate success and failure mappings.
        /// A faulted or timed-out Ask becomes a RequestFailure that carries the request context and
        /// original sender, so the caller gets an error reply from HandleRequestFailure.
        /// </summary>
        private void HandleRefreshUserInfoRequest(ZeroMqMessageWrapper<ZeroMqRefreshUserInfoRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Refresh user info", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing RefreshUserInfo request from {SenderId}", wrapper.Context.SenderId);

                // Forward to AuthManagerSupervisor
                _authManagerSupervisor.Ask<RefreshUserInfoResponse>(new RefreshUserInfo())
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<RefreshUserInfoResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.RefreshUserInfoResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.RefreshUserInfoResponse,
                            ex));

                // Logged right after forwarding, before the supervisor has produced the refreshed
                // user data.
                Logger.Info(WorkflowProcessedLogTemplate, "Refresh user info", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing RefreshUserInfo request - {Reason}, CorrelationId: {CorrelationId}",
                    "Refresh user info", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.RefreshUserInfoResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        private void HandleStartLogoutRequest(ZeroMqMessageWrapper<ZeroMqStartLogoutRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Start logout", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                var data = GetValidatedData(wrapper);
                Logger.Debug("Processing StartLogout request from {SenderId}", wrapper.Context.SenderId);

                // StartLogout has no parameters. The outcome reaches the client as a
                // StartLogoutResponse, and any resulting state change arrives separately through
                // the AuthStateChanged subscription.
                _authManagerSupervisor.Ask<StartLogoutResponse>(new StartLogout())
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<StartLogoutResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.StartLogoutResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.StartLogoutResponse,
                            ex));

                Logger.Info(WorkflowProcessedLogTemplate, "Start logout", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing StartLogout request - {Reason}, CorrelationId: {CorrelationId}",
                    "Start logout", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.StartLogoutResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        private void HandleSwitchWorkspaceRequest(ZeroMqMessageWrapper<ZeroMqSwitchWorkspaceRequest> wrapper)
        {
            Logger.Info(WorkflowStartsLogTemplate, "Switch workspace", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            var originalSender = Sender;
            try
            {
                var data = GetValidatedData(wrapper);
                // This is the only request whose payload field is logged at Debug. The same UserId
                // is the sole argument of the SwitchWorkspace command below.
                Logger.Debug("Processing SwitchWorkspace request from {SenderId} for UserId {UserId}",
                    wrapper.Context.SenderId, data.UserId);

                // Only UserId is forwarded. Any other part of the request body does not reach the
                // supervisor.
                _authManagerSupervisor.Ask<SwitchWorkspaceResponse>(new SwitchWorkspace(data.UserId))
                    .PipeTo(
                        Self,
                        success: response => new ResponseContext<SwitchWorkspaceResponse>(
                            response,
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.SwitchWorkspaceResponse),
                        failure: ex => new RequestFailure(
                            wrapper.Context,
                            originalSender,
                            ZeroMqResponseEvent.SwitchWorkspaceResponse,
                            ex));

                Logger.Info(WorkflowProcessedLogTemplate, "Switch workspace", DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing SwitchWorkspace request - {Reason}, CorrelationId: {CorrelationId}",
                    "Switch workspace", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendErrorResponse(wrapper, ZeroMqResponseEvent.SwitchWorkspaceResponse, ex.Message);
            }
            finally
            {
                originalSender?.Tell(true);
            }
        }

        // ==================== Response Handlers (AuthManager → ZeroMQ) ====================

        private void HandleGetAuthStatusResponse(ResponseContext<GetAuthStatusResponse> context)
        {
            // The response event and original sender were fixed when the request was forwarded, so
            // this handler only unpacks the context. The supervisor's response object is sent as
            // the payload unchanged.
            Logger.Debug("Received GetAuthStatusResponse: State={State}", context.Response.State);
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleStartLoginResponse(ResponseContext<StartLoginResponse> context)
        {
            // Only Success is logged, and the full response is passed on as the reply body.
            Logger.Debug("Received StartLoginResponse: Success={Success}", context.Response.Success);
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleCompleteLoginResponse(ResponseContext<CompleteLoginResponse> context)
        {
            // The reply goes to the same client and correlation context that the CompleteLogin
            // request came from, because those were captured in the PipeTo success mapping.
            Logger.Debug("Received CompleteLoginResponse: Success={Success}", context.Response.Success);
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleCancelLoginResponse(ResponseContext<CancelLoginResponse> context)
        {
            // Same forwarding as the other response handlers, with CancelLoginResponse as the
            // event name.
            Logger.Debug("Received CancelLoginResponse: Success={Success}", context.Response.Success);
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleRefreshTokenResponse(ResponseContext<RefreshTokenResponse> context)
        {
            // Passes the supervisor's RefreshTokenResponse through unchanged as the reply payload.
            Logger.Debug("Received RefreshTokenResponse: Success={Success}", context.Response.Success);
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleRefreshUserInfoResponse(ResponseContext<RefreshUserInfoResponse> context)
        {
            Logger.Debug("Received RefreshUserInfoResponse: Success={Success}", context.Response.Success);
            // Unlike the other responses, this one is reshaped into an anonymous object with
            // lowercase success, error and user members, and the Exception is reduced to its
            // message. For example, Success=true with no Exception gives { success = true, error =
            // null, user = User }.
            var refreshResponse = new
            {
                success = context.Response.Success,
                error = context.Response.Exception?.Message,
                user = context.Response.User
            };
            // The reshaped object, not context.Response, is what gets serialized and sent.
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                refreshResponse);
        }

        private void HandleStartLogoutResponse(ResponseContext<StartLogoutResponse> context)
        {
            Logger.Debug("Received StartLogoutResponse: Success={Success}", context.Response.Success);
            // Forwards the StartLogoutResponse to the client that asked for the logout.
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleUserInfoUpdated(UserInfoUpdated message)
        {
            // The incoming UserInfoUpdated event goes out under the UserInfoChanged broadcast
            // name, so the event type and the name the client sees differ here.
            BroadcastEvent(ZeroMqBroadcastEvent.UserInfoChanged, message);
            // Acknowledges the event sender with true, as the other event handlers do.
            Sender.Tell(true);
        }

        private void HandleSwitchWorkspaceResponse(ResponseContext<SwitchWorkspaceResponse> context)
        {
            Logger.Debug("Received SwitchWorkspaceResponse: Success={Success}", context.Response.Success);
            // Forwards the SwitchWorkspaceResponse unchanged to the requesting client.
            SendResponseToZeroMq(
                context.RequestContext,
                context.ResponseEvent,
                context.OriginalSender,
                context.Response);
        }

        private void HandleRequestFailure(RequestFailure failure)
        {
            // Reached when an Ask faults or times out, long after the request handler has returned
            // and already acknowledged its sender. That is why no true is sent from here.
            Logger.Error(failure.Exception, "AuthManager request failed for {SenderId}", failure.RequestContext.SenderId);
            // GetBaseException unwraps nested inner exceptions, such as the wrapper around a
            // faulted task, so the client sees the innermost message. For a timed-out Ask, the
            // reply is { success = false, error = timeout message }.
            var errorResponse = new
            {
                success = false,
                error = failure.Exception.GetBaseException()?.Message ?? failure.Exception.Message
            };
            // Routed only by the stored request context and the response event chosen at
            // forwarding time, so the client receives the error under the same event name a
            // success would have used.
            SendResponseToSender(failure.RequestContext, failure.ResponseEvent, errorResponse);
        }

        private void HandleFailure(Status.Failure failure)
        {
            // Status.Failure has no request context, so only the cause is logged and no client
            // receives a reply.
            Logger.Error(failure.Cause, "AuthManager operation failed");
        }

        /// <summary>
        /// Subscribe to AuthManager events
        /// </summary>
        protected override void PreStart()
        {
            // Subscribe to all AuthManager events
            _authManagerSupervisor.Tell(new SubscribeToAuthStateChanged(Self));
            // Tell is fire-and-forget, so subscriptions take effect only once the supervisor
            // processes them. Events published before that point do not reach this actor.
            _authManagerSupervisor.Tell(new SubscribeToAccessTokenRefreshed(Self));
            _authManagerSupervisor.Tell(new SubscribeToUserInfoUpdated(Self));

            // The subscriptions are sent before the base start logic runs.
            base.PreStart();
        }

        /// <summary>
        /// Unsubscribe from AuthManager events when handler is destroyed
        /// </summary>
        protected override void PostStop()
        {
            // Unsubscribe from all AuthManager events
            _authManagerSupervisor.Tell(new UnsubscribeFromAuthStateChanged(Self));
            // Sent from PostStop so that the supervisor removes this actor's reference from all
            // three event lists when the actor stops.
            _authManagerSupervisor.Tell(new UnsubscribeFromAccessTokenRefreshed(Self));
            _authManagerSupervisor.Tell(new UnsubscribeFromUserInfoUpdated(Self));

            // Unsubscribe messages are sent before the base stop logic runs.
            base.PostStop();
        }
    }
}
