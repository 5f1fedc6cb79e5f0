/*
 * Answers ZeroMQ requests for font sync status by asking a font sync supervisor actor for
 * activation records and replying to the requesting client, and relays the supervisor's
 * status-change notifications to all clients as broadcasts. A request handler validates the
 * wrapped request and asks the supervisor. The reply is piped back to this actor inside a private
 * context record that carries the original request context. A second handler then builds the
 * response, or an error response, for that client. The actor subscribes to supervisor events when
 * it is built and unsubscribes in PostStop.
 */
using Akka.Actor;
using Akka.Util.Internal;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Config;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Microsoft.Extensions.Options;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// Handler for fonts sync status via ZeroMQ.
    /// Queries font activation records from FontSyncSupervisor.
    /// Receives FontStatusChanged events from FontSyncSupervisor.
    /// </summary>
    public class FontsSyncStatusHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// Supervisor actor that serves both record queries and the subscription for status-change
        /// events; every request and the subscription go through this one reference.
        /// </summary>
        private readonly IActorRef _fontSyncSupervisor;
        /// <summary>
        /// Snapshot of the options value taken once in the constructor, so the default page and
        /// page size are fixed for the life of this actor.
        /// </summary>
        private readonly ZeroMQMessagePaginationConfig _paginationConfig;

        /// <summary>
        /// Subscribing here, before any message is handled, lets change events arrive from the
        /// start; PostStop sends the matching unsubscribe.
        /// </summary>
        public FontsSyncStatusHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IOptions<ZeroMQMessagePaginationConfig> paginationConfig,
            IActorRef fontSyncSupervisor)
            : base(jsonParser, zeroMqClient)
        {
            _fontSyncSupervisor = fontSyncSupervisor;
            _paginationConfig = paginationConfig.Value;

            // Subscribe to FontSyncSupervisor status change events
            _fontSyncSupervisor.Tell(new SubscribeToFontStatusChanged(Self));

            // Handle requests
            Receive<ZeroMqMessageWrapper<ZeroMqGetAllFontsSyncStatusRequest>>(HandleGetAllFontsSyncStatusRequest);
            // Both request types reply through SendResponseToSender, but each uses its own
            // response event, so a client can tell the two replies apart.
            Receive<ZeroMqMessageWrapper<ZeroMqGetFontsSyncStatusByMdFivesRequest>>(HandleGetFontsSyncStatusByMdFivesRequest);

            // Handle responses
            Receive<GetAllSyncStatusResponseContext>(HandleGetAllSyncStatusResponse);
            // These context records are only created by the PipeTo mappings in the request
            // handlers, which turn both the success and the failure of an Ask into one of them.
            Receive<GetByMdFivesSyncStatusResponseContext>(HandleGetByMdFivesSyncStatusResponse);

            // Handle FontStatusChanged events from FontSyncSupervisor
            Receive<FontStatusChanged>(HandleFontStatusChanged);

            // The Ask failures of both request paths are already mapped into context records, so
            // this handler does not see them; it only logs and sends no reply to any client.
            Receive<Status.Failure>(HandleFailure);
        }

        private void HandleGetAllFontsSyncStatusRequest(ZeroMqMessageWrapper<ZeroMqGetAllFontsSyncStatusRequest> wrapper)
        {
            // Assigned inside the try but declared outside it; the success lambda below captures
            // the final values.
            int page;
            int pageSize;

            Logger.Info(
                "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get all fonts sync status",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                var request = GetValidatedData<ZeroMqGetAllFontsSyncStatusRequest>(wrapper);
                // A missing value falls back to the configured default, but a value the client
                // sends is used as given, with no range check in this method.
                page = request.Page ?? _paginationConfig.DefaultPage;
                pageSize = request.PageSize ?? _paginationConfig.DefaultPageSize;

                Logger.Debug("Processing GetAllFontsSyncStatus request from {SenderId} (Page: {Page}, PageSize: {PageSize})",
                    wrapper.Context.SenderId, page, pageSize);

                // The supervisor's reply is piped back to this actor, so the client is answered
                // later in HandleGetAllSyncStatusResponse rather than here. Page and pageSize
                // travel with the reply because the pagination block is computed from the
                // requested values. A faulted Ask is wrapped as an error response, so the client
                // gets the same error reply as for an error the supervisor reports.
                _fontSyncSupervisor.Ask<GetAllFontActivationRecordsResponse>(
                        new GetAllFontActivationRecords(page: page, pageSize: pageSize))
                    .PipeTo(Self,
                        success: response => new GetAllSyncStatusResponseContext(response, wrapper.Context, page, pageSize),
                        failure: ex => new GetAllSyncStatusResponseContext(new GetAllFontActivationRecordsResponse(ex), wrapper.Context, page, pageSize));

                // This log marks that the Ask was sent, not that the client was answered.
                Logger.Info(
                    "Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get all fonts sync status",
                    DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                // Only synchronous errors reach this block, such as validation in
                // GetValidatedData; errors from the Ask arrive later as an error context.
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetAllFontsSyncStatus request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get all fonts sync status",
                    DateTime.UtcNow,
                    ex.Message,
                    wrapper.Context.CorrelationId ?? "N/A");

                // The client still gets a reply under the normal response event, carrying the
                // exception message as the error.
                SendResponseToSender(wrapper, ZeroMqResponseEvent.FontSyncStatusResponse,
                    FontsSyncStatusResponse.CreateError(ex.Message));
            }
        }

        private void HandleGetFontsSyncStatusByMdFivesRequest(ZeroMqMessageWrapper<ZeroMqGetFontsSyncStatusByMdFivesRequest> wrapper)
        {
            Logger.Info(
                "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get fonts sync status by MD5s",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");

            try
            {
                var request = GetValidatedData<ZeroMqGetFontsSyncStatusByMdFivesRequest>(wrapper);

                Logger.Debug("Processing GetFontsSyncStatusByMdFives request from {SenderId} with {Count} MD5s",
                    wrapper.Context.SenderId, request.MdFives.Count);

                // Same Ask-and-pipe pattern as the get-all path, but with no page values, so this
                // path never builds pagination information.
                _fontSyncSupervisor.Ask<GetFontActivationRecordsResponse>(
                        new GetFontActivationRecordsByMdFives(request.MdFives))
                    .PipeTo(Self,
                        success: response => new GetByMdFivesSyncStatusResponseContext(response, wrapper.Context),
                        failure: ex => new GetByMdFivesSyncStatusResponseContext(new GetFontActivationRecordsResponse(ex), wrapper.Context));

                Logger.Info(
                    "Workflow {WorkflowName} processed at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Get fonts sync status by MD5s",
                    DateTime.UtcNow,
                    wrapper.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex,
                    "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetFontsSyncStatusByMdFives request - {Reason}, CorrelationId: {CorrelationId}",
                    "Get fonts sync status by MD5s",
                    DateTime.UtcNow,
                    ex.Message,
                    wrapper.Context.CorrelationId ?? "N/A");

                SendResponseToSender(wrapper, ZeroMqResponseEvent.FontSyncStatusByMdFivesResponse,
                    FontsSyncStatusResponse.CreateError(ex.Message));
            }
        }

        private void HandleGetAllSyncStatusResponse(GetAllSyncStatusResponseContext context)
        {
            // The supervisor reports query errors in the response's Exception field, and a faulted
            // Ask is wrapped the same way. These errors are sent back to the client under the same
            // response event as a success.
            if (context.Response.Exception != null)
            {
                // The error is logged with the correlation id before the reply, so a failed query
                // can be matched to its request in the logs.
                Logger.Error(context.Response.Exception,
                    "Error getting all font activation records, correlationId: {CorrelationId}",
                    context.RequestContext.CorrelationId ?? "N/A");
                SendErrorToZeroMq(context.RequestContext, ZeroMqResponseEvent.FontSyncStatusResponse, context.Response.Exception.Message);
                return;
            }

            // Each activation record is mapped one to one, keeping the supervisor's order.
            var fonts = context.Response.Records
                .Select(record => new FontSyncStatusItem(record))
                .ToList();

            // When the supervisor gives no total count, Pagination stays null in the response
            // instead of being estimated.
            PaginationInfo? paginationInfo = null;
            if (context.Response.TotalCount.HasValue)
            {
                var totalCount = context.Response.TotalCount.Value;
                // Worked example: total 45 and page size 20 give 45/20 = 2.25, rounded up to 3
                // pages; on page 3 HasNextPage is false and HasPreviousPage is true.
                var totalPages = (int)Math.Ceiling((double)totalCount / context.PageSize);
                paginationInfo = new PaginationInfo
                {
                    Page = context.Page,
                    PageSize = context.PageSize,
                    TotalCount = totalCount,
                    TotalPages = totalPages,
                    HasNextPage = context.Page < totalPages,
                    HasPreviousPage = context.Page > 1,
                };
            }

            var response = new FontsSyncStatusResponse
            {
                Success = true,
                Fonts = fonts,
                Pagination = paginationInfo,
            };

            // TotalCount is logged from the response itself, so it shows as empty when no count
            // came back.
            Logger.Debug("Sending GetAllFontsSyncStatus response with {Count} fonts (Page: {Page}, TotalCount: {TotalCount}), CorrelationId: {CorrelationId}",
                fonts.Count, context.Page, context.Response.TotalCount, context.RequestContext.CorrelationId ?? "N/A");
            // The reply is addressed by the request context stored in the record, not by Sender,
            // because Sender here is the piped message's sender.
            SendResponseToSender(context.RequestContext, ZeroMqResponseEvent.FontSyncStatusResponse, response);
        }

        private void HandleGetByMdFivesSyncStatusResponse(GetByMdFivesSyncStatusResponseContext context)
        {
            if (context.Response.Exception != null)
            {
                Logger.Error(context.Response.Exception,
                    "Error getting font activation records by MD5s, correlationId: {CorrelationId}",
                    context.RequestContext.CorrelationId ?? "N/A");
                SendErrorToZeroMq(context.RequestContext, ZeroMqResponseEvent.FontSyncStatusByMdFivesResponse, context.Response.Exception.Message);
                return;
            }

            // Flatten font matches by MD5 into a simple list of font sync status items
            var fonts = context.Response.ActivationRecords
                .SelectMany(kvp => kvp.Value.Select(record => new FontSyncStatusItem(record)))
                .ToList();

            // No pagination is set, so this response always has Pagination left at its default.
            var response = new FontsSyncStatusResponse
            {
                Success = true,
                Fonts = fonts
            };

            Logger.Debug("Sending GetFontsSyncStatusByMdFives response with {Count} fonts, CorrelationId: {CorrelationId}",
                fonts.Count, context.RequestContext.CorrelationId ?? "N/A");
            SendResponseToSender(context.RequestContext, ZeroMqResponseEvent.FontSyncStatusByMdFivesResponse, response);
        }

        private void HandleFontStatusChanged(FontStatusChanged message)
        {
            // Both modified and deleted records are mapped the same way, so clients get full
            // status items for deletions too.
            var modifiedItems = message.Modified.Select(r => new FontSyncStatusItem(r)).ToList();
            var deletedItems = message.Deleted.Select(r => new FontSyncStatusItem(r)).ToList();

            var stateChanged = new FontStateChangedBroadcast
            {
                Modified = modifiedItems,
                Deleted = deletedItems,
            };

            // This goes to all clients through BroadcastEvent rather than to one sender, since a
            // change event has no request context to reply to.
            BroadcastEvent(ZeroMqBroadcastEvent.FontStateChanged, stateChanged);
        }

        private void HandleFailure(Status.Failure failure)
        {
            Logger.Error(failure.Cause, "FontsSyncStatus operation failed");
        }

        /// <summary>
        /// Shared by both response handlers so that supervisor errors and faulted Asks produce the
        /// same error shape as the catch blocks.
        /// </summary>
        private void SendErrorToZeroMq(ZeroMqRequestContext context, ZeroMqResponseEvent responseEvent, string errorMessage)
        {
            var errorResponse = FontsSyncStatusResponse.CreateError(errorMessage);
            SendResponseToSender(context, responseEvent, errorResponse);
        }

        /// <summary>
        /// Without the unsubscribe, the supervisor could keep sending change events to this stopped
        /// actor.
        /// </summary>
        protected override void PostStop()
        {
            // Unsubscribe from FontSyncSupervisor events
            _fontSyncSupervisor.Tell(new UnsubscribeFromFontStatusChanged(Self));
            Logger.Info("FontsSyncStatusHandler stopped and unsubscribed from FontStatusChanged and FontsChanged events");
            // The base PostStop runs last, after the unsubscribe message has been sent.
            base.PostStop();
        }

        #region Message types

        /// <summary>
        /// Private records, so only this actor creates and handles them; Page and PageSize are the
        /// resolved request values, used to compute pagination.
        /// </summary>
        private sealed record GetAllSyncStatusResponseContext(
            GetAllFontActivationRecordsResponse Response,
            ZeroMqRequestContext RequestContext,
            int Page,
            int PageSize);
        /// <summary>
        /// Carries only the supervisor response and the request context, because the MdFives query
        /// has no paging.
        /// </summary>
        private sealed record GetByMdFivesSyncStatusResponseContext(
            GetFontActivationRecordsResponse Response,
            ZeroMqRequestContext RequestContext);
        #endregion
    }
}
