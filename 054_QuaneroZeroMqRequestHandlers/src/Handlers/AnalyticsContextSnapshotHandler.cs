/*
 * Answers a ZeroMQ request for the analytics context: it takes a snapshot from the injected
 * analytics context service, converts it into a response message and sends it back to the
 * requester. The constructor registers the single request handler. That handler logs the start,
 * validates the wrapper, snapshots, maps, replies and logs the enqueue. Any exception in those
 * steps is logged with the correlation id and answered with an error reply. The mapping is a
 * static function: login state comes from the global user id, and the user and organization
 * sections exist only when logged in.
 */
using System;
using Akka.Event;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Contracts;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Handlers;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using ActorMessages = Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handles requests for the main process analytics context snapshot.
/// </summary>
public class AnalyticsContextSnapshotHandler : BaseZeroMqHandler
{
    /// <summary>
    /// The only call made on this service is CreateSnapshot, once per request, so each reply
    /// reflects the state at the time that request is handled.
    /// </summary>
    private readonly IAnalyticsContextService _analyticsContext;

    /// <summary>
    /// Creates a new instance of <see cref="AnalyticsContextSnapshotHandler"/>.
    /// </summary>
    /// <param name="jsonParser">The JSON parser.</param>
    /// <param name="zeroMqClient">The ZeroMQ dealer client.</param>
    /// <param name="analyticsContext">The analytics context service owned by the main process.</param>
    public AnalyticsContextSnapshotHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IAnalyticsContextService analyticsContext) : base(jsonParser, zeroMqClient)
    {
        _analyticsContext = analyticsContext;
        // Registers the handler for wrapped snapshot requests, which is the only message type this
        // handler registers.
        Receive<ZeroMqMessageWrapper<ZeroMqGetAnalyticsContextSnapshotRequest>>(
            HandleGetAnalyticsContextSnapshotRequest);
    }

    /// <summary>
    /// Handles get analytics context snapshot requests.
    /// </summary>
    private void HandleGetAnalyticsContextSnapshotRequest(
        ZeroMqMessageWrapper<ZeroMqGetAnalyticsContextSnapshotRequest> wrapper)
    {
        // A missing CorrelationId is logged as "N/A", so every log line of the workflow has the
        // same shape.
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get analytics context snapshot",
            DateTime.UtcNow,
            wrapper.Context.CorrelationId ?? "N/A");
        Logger.Info("RECEIVED GET_ANALYTICS_CONTEXT_SNAPSHOT REQUEST from {SenderId}", wrapper.Context.SenderId);

        try
        {
            // The return value is ignored. The call stays for its checks: if it throws, the
            // snapshot is not taken and the catch block sends the error reply.
            GetValidatedData(wrapper);

            var contextSnapshot = _analyticsContext.CreateSnapshot();
            var response = BuildResponseFromSnapshot(contextSnapshot);

            SendResponseToSender(
                wrapper.Context,
                ZeroMqResponseEvent.GetAnalyticsContextSnapshotSuccessful,
                response);

            // Only IsLoggedIn is logged from the response, not the user's email or ids.
            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}. Sent analytics context snapshot response: IsLoggedIn={IsLoggedIn}",
                "Get analytics context snapshot",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A",
                response.IsLoggedIn);
        }
        catch (Exception ex)
        {
            Logger.Error(
                ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetAnalyticsContextSnapshot request - {Reason}, CorrelationId: {CorrelationId}",
                "Get analytics context snapshot",
                DateTime.UtcNow,
                ex.Message,
                wrapper.Context.CorrelationId ?? "N/A");

            SendErrorResponse(wrapper, ZeroMqResponseEvent.GetAnalyticsContextSnapshotSuccessful, ex.Message);
        }
    }

    private static ZeroMqGetAnalyticsContextSnapshotResponse BuildResponseFromSnapshot(AnalyticsContextSnapshot snapshot)
    {
        // Example: a GlobalUserId of null or "" gives false, so UserDetails and UserOrganization
        // stay null while AppDetails is still filled.
        var isLoggedIn = !string.IsNullOrEmpty(snapshot.GlobalUserId);

        ActorMessages.AnalyticsContextUserDetails? userDetails = null;
        ActorMessages.AnalyticsContextUserOrganization? userOrganization = null;

        if (isLoggedIn)
        {
            // Missing strings become string.Empty, and Auth0OrganizationId and UserName are always
            // empty. HasMultipleOrganization is true only for a count of 2 or more, so a count of
            // 1 gives false.
            userDetails = new ActorMessages.AnalyticsContextUserDetails
            {
                Email = snapshot.UserEmail ?? string.Empty,
                GlobalCustomerId = snapshot.GlobalCustomerId ?? string.Empty,
                GlobalUserId = snapshot.GlobalUserId ?? string.Empty,
                CompanyName = snapshot.OrganizationName ?? string.Empty,
                Auth0UserId = snapshot.OAuthId ?? string.Empty,
                Auth0OrganizationId = string.Empty,
                UserName = string.Empty,
                IsTrialUser = snapshot.IsTrialUser,
                AssociatedOrganizationsCount = snapshot.AssociatedOrganizationsCount,
                UserRole = snapshot.UserRole ?? string.Empty,
                AnonymousSessionId = snapshot.AnonymousSessionId,
                HasMultipleOrganization = snapshot.AssociatedOrganizationsCount > 1,
                SourcePlatform = snapshot.Platform,
                UniqueUserId = snapshot.UniqueUserId ?? string.Empty
            };

            // IsTestCompany is always null and country and industry are always empty. The company
            // name is the same value used in the user details.
            userOrganization = new ActorMessages.AnalyticsContextUserOrganization
            {
                CompanyName = snapshot.OrganizationName ?? string.Empty,
                IsTrialCompany = snapshot.IsTrialCompany,
                IsTestCompany = null,
                CompanyCountry = string.Empty,
                CompanyIndustry = string.Empty
            };
        }

        // Filled whether or not the user is logged in. IsAppleSilicon needs exact matches: CpuType
        // "arm" and Platform "mac" give true, while "arm64" or "Mac" give false.
        var appDetails = new ActorMessages.AnalyticsContextAppDetails
        {
            DeviceId = snapshot.DeviceId,
            UniqueId = snapshot.UserInstallationId,
            OperatingSystem = snapshot.OperatingSystem,
            OsVersion = snapshot.OsVersion,
            CpuArchitecture = snapshot.Architecture,
            IsAppleSilicon = snapshot.CpuType == "arm" && snapshot.Platform == "mac",
            ClientVersion = snapshot.AppVersion,
            AppName = snapshot.AppName,
            Platform = snapshot.Platform,
            CpuType = snapshot.CpuType
        };

        // AppDetails is never null here, but the user sections can be.
        return new ActorMessages.ZeroMqGetAnalyticsContextSnapshotResponse
        {
            IsLoggedIn = isLoggedIn,
            UserDetails = userDetails,
            AppDetails = appDetails,
            UserOrganization = userOrganization
        };
    }
}
