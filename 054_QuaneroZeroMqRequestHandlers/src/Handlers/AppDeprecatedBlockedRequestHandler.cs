/*
 * Answers three ZeroMQ request kinds as an Akka actor: reading, setting and clearing a single app
 * deprecated/blocked record. The constructor registers one handler for each request kind. Every
 * handler follows the same path: log the start, and reply with a failure carrying the wrapper's
 * validation message if one is present. Otherwise it runs one repository call and replies with
 * success, and on any exception it logs the error and replies with a fixed failure text. Replies
 * go through SendResponseToSender using the wrapper's Context, while the actor's Sender receives
 * true from the finally block on every path. All work is synchronous, so each returned Task is
 * already completed.
 */
using System;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Repositories;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// ZeroMQ handler for app deprecated/blocked operations.
    /// Delegates to IAppDeprecatedBlockedRepository for persistence.
    /// </summary>
    public sealed class AppDeprecatedBlockedRequestHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// The store for the one record: HandleGet reads it through GetSingleton, HandleSet writes
        /// it through Upsert, and HandleClear empties it through Clear.
        /// </summary>
        private readonly IAppDeprecatedBlockedRepository _repository;

        public AppDeprecatedBlockedRequestHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IAppDeprecatedBlockedRepository repository)
            : base(jsonParser, zeroMqClient)
        {
            _repository = repository;
            // Each ReceiveAsync binds one generic wrapper type to its handler, so a wrapper whose
            // payload type is not one of these three is not matched by these registrations.
            ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetAppDeprecatedBlockedRequest>>(HandleGet);
            ReceiveAsync<ZeroMqMessageWrapper<ZeroMqSetAppDeprecatedBlockedRequest>>(HandleSet);
            ReceiveAsync<ZeroMqMessageWrapper<ZeroMqClearAppDeprecatedBlockedRequest>>(HandleClear);
        }

        private Task HandleGet(ZeroMqMessageWrapper<ZeroMqGetAppDeprecatedBlockedRequest> wrapper)
        {
            // A null CorrelationId is logged as "N/A" so the log entry still has a value for that
            // placeholder.
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get app deprecated blocked", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                // A wrapper that carries a validation exception is answered without touching the
                // repository. The failure reply is success false, not deprecated, an empty
                // version, and the validation message as the error.
                if (wrapper.ValidationException != null)
                {
                    SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqGetResponse,
                        new AppDeprecatedBlockedZmqGetResponse(false, false, string.Empty, wrapper.ValidationException.Message));
                    Logger.Error("Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Get app deprecated blocked", DateTime.UtcNow, wrapper.ValidationException.Message, wrapper.Context.CorrelationId ?? "N/A");
                    // Returning inside try still runs the finally block, so Sender also gets true
                    // on this early path.
                    return Task.CompletedTask;
                }

                // The payload itself is not needed for a read, but any exception thrown here goes
                // to the catch block and produces the generic failure reply.
                GetValidatedData<ZeroMqGetAppDeprecatedBlockedRequest>(wrapper);
                var record = _repository.GetSingleton();
                // With no stored record, the reply reports not deprecated and an empty blocked
                // version. For example, GetSingleton returning null yields a response of (true,
                // false, "", null).
                var isDeprecated = record?.AppDeprecatedAndBlocked ?? false;
                var blockedVersion = record?.BlockedAtAppVersion ?? string.Empty;

                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqGetResponse,
                    new AppDeprecatedBlockedZmqGetResponse(true, isDeprecated, blockedVersion, null));

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get app deprecated blocked", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling GET_APP_DEPRECATED_BLOCKED - {Reason}, CorrelationId: {CorrelationId}",
                    "Get app deprecated blocked", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                // The client sees a fixed message; ex.Message only goes to the log.
                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqGetResponse,
                    new AppDeprecatedBlockedZmqGetResponse(false, false, string.Empty, "Failed to read app deprecated blocked state"));
            }
            finally
            {
                // Runs after success, validation failure and exception alike, so the Sender is
                // acknowledged exactly once per message.
                Sender.Tell(true);
            }

            return Task.CompletedTask;
        }

        private Task HandleSet(ZeroMqMessageWrapper<ZeroMqSetAppDeprecatedBlockedRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Set app deprecated blocked", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                if (wrapper.ValidationException != null)
                {
                    SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqMutationResponse,
                        new AppDeprecatedBlockedZmqMutationResponse(false, wrapper.ValidationException.Message));
                    Logger.Error("Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Set app deprecated blocked", DateTime.UtcNow, wrapper.ValidationException.Message, wrapper.Context.CorrelationId ?? "N/A");
                    return Task.CompletedTask;
                }

                var request = GetValidatedData<ZeroMqSetAppDeprecatedBlockedRequest>(wrapper);
                // The version is trimmed before it is stored, so " 2.3.1 " is saved as "2.3.1",
                // and a null version is stored as an empty string. The flag is passed through
                // unchanged.
                _repository.Upsert(request.AppDeprecatedAndBlocked, request.BlockedAtAppVersion?.Trim() ?? string.Empty);

                // The success reply is sent only after Upsert returns. If Upsert throws, only the
                // catch block's failure reply goes out.
                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqMutationResponse,
                    new AppDeprecatedBlockedZmqMutationResponse(true, null));

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Set app deprecated blocked", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling SET_APP_DEPRECATED_BLOCKED - {Reason}, CorrelationId: {CorrelationId}",
                    "Set app deprecated blocked", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqMutationResponse,
                    new AppDeprecatedBlockedZmqMutationResponse(false, "Failed to persist app deprecated blocked state"));
            }
            finally
            {
                Sender.Tell(true);
            }

            return Task.CompletedTask;
        }

        private Task HandleClear(ZeroMqMessageWrapper<ZeroMqClearAppDeprecatedBlockedRequest> wrapper)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Clear app deprecated blocked", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                if (wrapper.ValidationException != null)
                {
                    // Clear replies use the ClearResponse event but the same mutation response
                    // shape as Set, which holds only a success flag and an error message.
                    SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqClearResponse,
                        new AppDeprecatedBlockedZmqMutationResponse(false, wrapper.ValidationException.Message));
                    Logger.Error("Workflow {WorkflowName} failed at {Timestamp}, Reason: {Reason}, CorrelationId: {CorrelationId}",
                        "Clear app deprecated blocked", DateTime.UtcNow, wrapper.ValidationException.Message, wrapper.Context.CorrelationId ?? "N/A");
                    return Task.CompletedTask;
                }

                GetValidatedData<ZeroMqClearAppDeprecatedBlockedRequest>(wrapper);
                // Clear takes no arguments, so nothing from the request payload reaches the
                // repository. If Clear throws, the catch block sends the failure reply in place of
                // the success reply below.
                _repository.Clear();

                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqClearResponse,
                    new AppDeprecatedBlockedZmqMutationResponse(true, null));

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Clear app deprecated blocked", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                // The exception and its message are logged with the correlation id so a failed
                // clear can be matched to the request that caused it.
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling CLEAR_APP_DEPRECATED_BLOCKED - {Reason}, CorrelationId: {CorrelationId}",
                    "Clear app deprecated blocked", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
                SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.AppDeprecatedBlockedZmqClearResponse,
                    new AppDeprecatedBlockedZmqMutationResponse(false, "Failed to clear app deprecated blocked state"));
            }
            finally
            {
                Sender.Tell(true);
            }

            return Task.CompletedTask;
        }
    }
}
