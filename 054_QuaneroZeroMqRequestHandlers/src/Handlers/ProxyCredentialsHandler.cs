/*
 * Answers proxy-credential lookups and updates that arrive as ZeroMQ request wrappers, hands
 * storage to an injected credentials manager, and replies on a separate response event for each
 * operation. Both handlers follow the same steps: log the start, reject a wrapper that already
 * carries a validation error, build an absolute URI from the request, call the manager, and send a
 * payload with IsSuccess and ErrorMessage. Any exception is logged and turned into a generic
 * failure reply. A finally block always acknowledges the Akka sender with true, so the caller is
 * released whether the request succeeded, was rejected or threw.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    public class ProxyCredentialsHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// Store used by both handlers, keyed by the proxy URI parsed from each request.
        /// </summary>
        private readonly IProxyCredentialsManager _proxyCredentialsManager;

        public ProxyCredentialsHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IProxyCredentialsManager proxyCredentialsManager)
            : base(jsonParser, zeroMqClient)
        {
            _proxyCredentialsManager = proxyCredentialsManager;

            // Handlers are matched on the wrapper's generic payload type, so get and set requests
            // are routed by that type alone.
            Receive<ZeroMqMessageWrapper<ZeroMqGetProxyCredentialsRequest>>(HandleGetProxyCredentialsRequest);
            Receive<ZeroMqMessageWrapper<ZeroMqSetProxyCredentialsRequest>>(HandleSetProxyCredentialsRequest);
        }

        /// <summary>
        /// Replies with the stored username and password for the requested proxy. A missing entry
        /// counts as success with null fields, while validation errors and exceptions give
        /// IsSuccess false.
        /// </summary>
        private void HandleGetProxyCredentialsRequest(ZeroMqMessageWrapper<ZeroMqGetProxyCredentialsRequest> wrapper)
        {
            Logger.Info(
                "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get proxy credentials",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // A validation failure found before this actor ran is reported with its own
                // message and the method returns; the finally block still sends the
                // acknowledgement.
                if (wrapper.ValidationException != null)
                {
                    SendResponseToSender(
                        wrapper.Context,
                        ZeroMqResponseEvent.ProxyCredentialsGetResponse,
                        new
                        {
                            IsSuccess = false,
                            Username = (string?)null,
                            Password = (string?)null,
                            ErrorMessage = wrapper.ValidationException.Message
                        });

                    Logger.Error(
                        "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Get proxy credentials",
                        DateTime.UtcNow,
                        wrapper.ValidationException.Message,
                        wrapper.Context.CorrelationId ?? "N/A");
                    return;
                }

                var data = GetValidatedData<ZeroMqGetProxyCredentialsRequest>(wrapper);
                // UriKind.Absolute makes a relative or malformed address throw here. That lands in
                // the catch block, so the caller gets the generic failure text rather than the
                // parsing error.
                var uri = new Uri(data.ProxyUri, UriKind.Absolute);

                var credentials = _proxyCredentialsManager.GetCredentials(uri);

                // Missing credentials are not an error: the caller gets IsSuccess true with both
                // fields null and must detect "not found" from the null username.
                if (credentials == null)
                {
                    SendResponseToSender(
                        wrapper.Context,
                        ZeroMqResponseEvent.ProxyCredentialsGetResponse,
                        new
                        {
                            IsSuccess = true,
                            Username = (string?)null,
                            Password = (string?)null,
                            ErrorMessage = (string?)null
                        });

                    Logger.Info(
                        "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                        "Get proxy credentials",
                        DateTime.UtcNow,
                        wrapper.Context.CorrelationId ?? "N/A");
                    return;
                }

                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.ProxyCredentialsGetResponse,
                    new
                    {
                        IsSuccess = true,
                        Username = credentials.Username,
                        Password = credentials.Password,
                        ErrorMessage = (string?)null
                    });

                Logger.Info(
                    "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get proxy credentials",
                    DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(
                    ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling GET_PROXY_CREDENTIALS request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get proxy credentials",
                    DateTime.UtcNow,
                    ex.Message,
                    wrapper.Context.CorrelationId ?? "N/A");

                // The reply carries a fixed message instead of ex.Message, so exception details
                // appear only in the log.
                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.ProxyCredentialsGetResponse,
                    new
                    {
                        IsSuccess = false,
                        Username = (string?)null,
                        Password = (string?)null,
                        ErrorMessage = "Failed to retrieve proxy credentials"
                    });
            }
            finally
            {
                // Runs after every path, including the early return above. The actor that
                // delivered the wrapper therefore receives exactly one true per request.
                Sender.Tell(true);
            }
        }

        /// <summary>
        /// Parses the URI, builds credentials from the request's username and password, and asks
        /// the manager to persist them. The reply's IsSuccess mirrors the manager's boolean result.
        /// </summary>
        private void HandleSetProxyCredentialsRequest(ZeroMqMessageWrapper<ZeroMqSetProxyCredentialsRequest> wrapper)
        {
            Logger.Info(
                "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Persist proxy credentials",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // Same early rejection as the get path, but the set reply payload holds only
                // IsSuccess and ErrorMessage.
                if (wrapper.ValidationException != null)
                {
                    SendResponseToSender(
                        wrapper.Context,
                        ZeroMqResponseEvent.ProxyCredentialsSetResponse,
                        new
                        {
                            IsSuccess = false,
                            ErrorMessage = wrapper.ValidationException.Message
                        });

                    Logger.Error(
                        "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Persist proxy credentials",
                        DateTime.UtcNow,
                        wrapper.ValidationException.Message,
                        wrapper.Context.CorrelationId ?? "N/A");
                    return;
                }

                var data = GetValidatedData<ZeroMqSetProxyCredentialsRequest>(wrapper);
                var uri = new Uri(data.ProxyUri, UriKind.Absolute);

                var credentials = ProxyCredentials.Create(data.Username, data.Password);
                // A null from ProxyCredentials.Create is answered as a missing username or
                // password, and the manager is not called.
                if (credentials == null)
                {
                    SendResponseToSender(
                        wrapper.Context,
                        ZeroMqResponseEvent.ProxyCredentialsSetResponse,
                        new
                        {
                            IsSuccess = false,
                            ErrorMessage = "Username and password are required"
                        });

                    Logger.Error(
                        "Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Persist proxy credentials",
                        DateTime.UtcNow,
                        "Username and password are required",
                        wrapper.Context.CorrelationId ?? "N/A");
                    return;
                }

                // The manager reports failure by returning false rather than throwing. False
                // becomes IsSuccess false with a fixed error text.
                var isSuccess = _proxyCredentialsManager.SetCredentials(uri, credentials);

                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.ProxyCredentialsSetResponse,
                    new
                    {
                        IsSuccess = isSuccess,
                        ErrorMessage = isSuccess ? (string?)null : "Failed to persist proxy credentials"
                    });

                Logger.Info(
                    "Workflow {WorkflowName} completed at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Persist proxy credentials",
                    DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(
                    ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling SET_PROXY_CREDENTIALS request - {Reason}, CorrelationId: {CorrelationId}",
                    "Persist proxy credentials",
                    DateTime.UtcNow,
                    ex.Message,
                    wrapper.Context.CorrelationId ?? "N/A");

                // This fixed text differs from the one used when the manager returns false, so a
                // caller can tell a thrown error from a rejected save.
                SendResponseToSender(
                    wrapper.Context,
                    ZeroMqResponseEvent.ProxyCredentialsSetResponse,
                    new
                    {
                        IsSuccess = false,
                        ErrorMessage = "Failed to set proxy credentials"
                    });
            }
            finally
            {
                // Acknowledges the sender once per set request whatever the outcome, as the get
                // handler does.
                Sender.Tell(true);
            }
        }
    }
}
