/*
 * Serves ZeroMQ requests about installed fonts by forwarding them to an injected supervisor actor.
 * It supports paged metadata queries, a fire-and-forget refresh, and a scan-status query, and it
 * pushes scan status changes to all ZeroMQ clients. The constructor subscribes this actor to the
 * supervisor's scan status notifications and registers the message handlers. PostStop sends the
 * matching unsubscribe, so the subscription lasts exactly as long as the actor. Each request
 * handler validates the wrapped payload and logs workflow start and enqueue. On failure it sends
 * an error response of the same event type instead of letting the exception escape.
 */
using System;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Requests;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Config;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.Database.Contracts.Enums;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handles installed fonts-related IPC events including metadata requests.
/// This handler receives events from the IPC server and sends responses back.
/// </summary>
public class InstalledFontsEventsHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Supplies the page number and page size used when a request leaves them null; read once from
    /// the options at construction.
    /// </summary>
    private readonly ZeroMQMessagePaginationConfig _paginationConfig;
    /// <summary>
    /// Target of every query and command here, and the source of the LocalFontsScanStatusChanged
    /// messages this actor subscribes to.
    /// </summary>
    private readonly IActorRef _installedFontsSupervisor;

    /// <summary>
    /// Initializes a new instance of the InstalledFontsEventsHandler class.
    /// </summary>
    /// <param name="paginationConfig">Pagination configuration for default values when not specified in requests</param>
    public InstalledFontsEventsHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IOptions<ZeroMQMessagePaginationConfig> paginationConfig,
        IActorRef installedFontsSupervisor)
        : base(jsonParser, zeroMqClient)
    {
        _paginationConfig = paginationConfig.Value;
        _installedFontsSupervisor = installedFontsSupervisor;

        // Subscribe to LocalFontScanStatusChanged events
        _installedFontsSupervisor.Tell(new SubscribeToLocalFontScanStatusChanged(Self));

        // The metadata and scan status handlers await Ask replies, so they use ReceiveAsync;
        // refresh only sends a Tell, so a plain synchronous Receive is enough.
        ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetInstalledFontsMetadata>>(HandleGetInstalledFontsMetadataRequest);
        Receive<ZeroMqMessageWrapper<ZeroMqRefreshInstalledFontsRequest>>(HandleRefreshInstalledFontsRequest);
        ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetLocalFontsScanStatusRequest>>(HandleGetLocalFontsScanStatusRequest);
        // Arrives only because of the subscription sent above; without it no broadcasts would
        // reach ZeroMQ clients.
        Receive<LocalFontsScanStatusChanged>(HandleLocalFontsScanStatusChangedBroadcast);
        // Catches Status.Failure messages delivered to this actor so they are logged rather than
        // left unhandled.
        Receive<Status.Failure>(HandleFailure);
    }

    /// <summary>
    /// Handles GetInstalledFontsMetadataRequest messages by querying the installed fonts supervisor and responding.
    /// </summary>
    private async Task HandleGetInstalledFontsMetadataRequest(ZeroMqMessageWrapper<ZeroMqGetInstalledFontsMetadata> wrapper)
    {
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get installed fonts metadata",
            DateTime.UtcNow,
            wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            ZeroMqGetInstalledFontsMetadata request = GetValidatedData<ZeroMqGetInstalledFontsMetadata>(wrapper);

            // Defaults apply only when the values are null; explicit zero or negative values are
            // passed on unchanged.
            int pageNo = request.PageNo ?? _paginationConfig.DefaultPage;
            int pageSize = request.PageSize ?? _paginationConfig.DefaultPageSize;
            // A missing or unrecognized source becomes null, yet the log line below still shows
            // the raw text, or "all" when it is null.
            FontSource? fontSource = ParseSource(request.Source);

            Logger.Debug(
                "Processing GetInstalledFontsMetadata request from {SenderId} (PageNo: {PageNo}, PageSize: {PageSize}, Source: {Source})",
                wrapper.Context.SenderId,
                pageNo,
                pageSize,
                request.Source ?? "all");

            GetPaginatedInstalledFontsMetaDataMessage dbRequest =
                new(
                    new PaginationInput { Page = pageNo, PageSize = pageSize },
                    fontSource,
                    null);

            GetPaginatedInstalledFontsMetaDataResponse result =
                await _installedFontsSupervisor.Ask<GetPaginatedInstalledFontsMetaDataResponse>(dbRequest);
            // The supervisor reports errors inside the reply instead of failing the Ask, so the
            // exception is rethrown here to reach the common error path.
            if (result.Exception != null)
            {
                throw result.Exception;
            }

            // The double cast keeps the fraction before rounding up. For example, TotalCount 45
            // with pageSize 20 gives 2.25, so 3 pages; integer division would give 2. A page size
            // of zero or less yields 0 pages and avoids division by zero.
            int totalPages = pageSize > 0 ? (int)Math.Ceiling((double)result.TotalCount / pageSize) : 0;

            // With 3 pages, page 3 has HasNextPage false and HasPreviousPage true. When totalPages
            // is 0, HasNextPage is false for any page of zero or more.
            GetInstalledFontsMetadataResponse response = new()
            {
                Success = true,
                PageInfo = new PaginationInfo
                {
                    Page = pageNo,
                    PageSize = pageSize,
                    TotalCount = result.TotalCount,
                    TotalPages = totalPages,
                    HasNextPage = pageNo < totalPages,
                    HasPreviousPage = pageNo > 1
                },
                Data = result.Items
            };

            SendResponseToSender(wrapper, ZeroMqResponseEvent.GetInstalledFontsMetadataResponse, response);
            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get installed fonts metadata",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetInstalledFontsMetadata request - {Reason}, CorrelationId: {CorrelationId}",
                "Get installed fonts metadata",
                DateTime.UtcNow,
                ex.Message,
                wrapper.Context.CorrelationId ?? "N/A");
            // The error response uses the same event type as success, so the client matches it to
            // the same request.
            SendResponseToSender(
                wrapper,
                ZeroMqResponseEvent.GetInstalledFontsMetadataResponse,
                GetInstalledFontsMetadataResponse.CreateError(ex.Message));
        }
    }

    /// <summary>
    /// Handles RefreshInstalledFontsRequest messages by triggering a local fonts refresh and returning the result.
    /// </summary>
    private void HandleRefreshInstalledFontsRequest(ZeroMqMessageWrapper<ZeroMqRefreshInstalledFontsRequest> wrapper)
    {
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Refresh installed fonts",
            DateTime.UtcNow,
            wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            // The payload carries nothing this handler uses; the call only makes validation run,
            // so a malformed request takes the error path.
            _ = GetValidatedData<ZeroMqRefreshInstalledFontsRequest>(wrapper);

            Logger.Info("Processing RefreshInstalledFonts request from {SenderId}", wrapper.Context.SenderId);

            // Tell returns at once, so the success response below only confirms that the refresh
            // was requested, not that it finished. Progress comes through the scan status query or
            // the broadcast.
            _installedFontsSupervisor.Tell(new RefreshLocalFonts());

            SendResponseToSender(
                wrapper,
                ZeroMqResponseEvent.RefreshInstalledFontsResponse,
                RefreshInstalledFontsResponse.CreateSuccess());

            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Refresh installed fonts",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing RefreshInstalledFonts request - {Reason}, CorrelationId: {CorrelationId}",
                "Refresh installed fonts",
                DateTime.UtcNow,
                ex.Message,
                wrapper.Context.CorrelationId ?? "N/A");
            SendResponseToSender(wrapper, ZeroMqResponseEvent.RefreshInstalledFontsResponse, RefreshInstalledFontsResponse.CreateError(ex.Message));
        }
    }


    /// <summary>
    /// Handles GetLocalFontsScanStatusRequest messages by retrieving the current scan status from InstalledFontsSupervisor.
    /// </summary>
    private async Task HandleGetLocalFontsScanStatusRequest(ZeroMqMessageWrapper<ZeroMqGetLocalFontsScanStatusRequest> wrapper)
    {
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get local fonts scan status",
            DateTime.UtcNow,
            wrapper.Context.CorrelationId ?? "N/A");

        try
        {
            // As with refresh, the request is validated only for its side effect of rejecting a
            // malformed payload.
            _ = GetValidatedData<ZeroMqGetLocalFontsScanStatusRequest>(wrapper);

            Logger.Debug(
                "Processing GetLocalFontsScanStatus request from {SenderId}",
                wrapper.Context.SenderId);

            GetLocalFontsScanStatusResponse scanStatusResponse =
                await _installedFontsSupervisor.Ask<GetLocalFontsScanStatusResponse>(new GetLocalFontsScanStatus());

            // Status is the enum member's name, ElapsedTimeMs is a fractional millisecond count,
            // and ErrorMessage is null when the scan result holds no exception.
            GetLocalFontsScanStatusZeroMqResponse response = new()
            {
                Success = true,
                Status = scanStatusResponse.Result.Status.ToString(),
                ElapsedTimeMs = scanStatusResponse.Result.ElapsedTime.TotalMilliseconds,
                ErrorMessage = scanStatusResponse.Result.Exception?.Message
            };

            SendResponseToSender(wrapper, ZeroMqResponseEvent.GetLocalFontsScanStatusResponse, response);
            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get local fonts scan status",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetLocalFontsScanStatus request - {Reason}, CorrelationId: {CorrelationId}",
                "Get local fonts scan status",
                DateTime.UtcNow,
                ex.Message,
                wrapper.Context.CorrelationId ?? "N/A");
            SendResponseToSender(
                wrapper,
                ZeroMqResponseEvent.GetLocalFontsScanStatusResponse,
                GetLocalFontsScanStatusZeroMqResponse.CreateError(ex.Message));
        }
    }

    /// <summary>
    /// Handles LocalFontsScanStatusChanged events from InstalledFontsSupervisor by broadcasting to all ZeroMQ clients.
    /// </summary>
    private void HandleLocalFontsScanStatusChangedBroadcast(LocalFontsScanStatusChanged message)
    {
        // Built with the same fields as the scan status query reply, so clients can parse polled
        // and pushed status the same way.
        GetLocalFontsScanStatusZeroMqResponse broadcast = new()
        {
            Success = true,
            Status = message.Result.Status.ToString(),
            ElapsedTimeMs = message.Result.ElapsedTime.TotalMilliseconds,
            ErrorMessage = message.Result.Exception?.Message
        };

        // Sent to all ZeroMQ clients rather than to one sender, since this message is not a reply
        // to any request.
        BroadcastEvent(ZeroMqBroadcastEvent.LocalFontsScanStatusChanged, broadcast);
    }

    /// <summary>
    /// Handles failure responses from asynchronous requests to the installed fonts supervisor
    /// </summary>
    private void HandleFailure(Status.Failure failure)
    {
        // Only logs; no ZeroMQ response is sent, because the failure message carries no wrapper
        // identifying a client.
        Logger.Error(failure.Cause, "InstalledFontsMetadata operation failed");
    }

    /// <summary>
    /// Parses the string source parameter to FontSource enum (case-insensitive).
    /// Returns null for null/empty/unrecognized values.
    /// </summary>
    private static FontSource? ParseSource(string? source)
    {
        if (string.IsNullOrWhiteSpace(source))
        {
            return null;
        }

        // Trimming and lowercasing make the match case- and whitespace-insensitive, so " Local "
        // maps to Local, while "both" falls to the default and becomes null.
        return source.Trim().ToLowerInvariant() switch
        {
            "local" => FontSource.Local,
            "remote" => FontSource.Remote,
            _ => null
        };
    }

    /// <summary>
    /// Ensures unsubscription from LocalFontScanStatusChanged events.
    /// </summary>
    protected override void PostStop()
    {
        // Unsubscribes before the base cleanup so the supervisor no longer targets this actor's
        // reference once it has stopped.
        _installedFontsSupervisor.Tell(new UnsubscribeFromLocalFontScanStatusChanged(Self));
        Logger.Info("InstalledFontsEventsHandler stopped and unsubscribed from LocalFontsScanStatusChanged events");
        base.PostStop();
    }
}
