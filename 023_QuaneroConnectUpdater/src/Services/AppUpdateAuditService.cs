/*
 * Records the two outcomes of an app update, completion or failure, by sending each one first as
 * an audit event and then as an analytics event. EnsureAuthenticatedContextAsync should run first:
 * it asks the identity service once, caches an authenticated or unauthenticated snapshot for audit
 * events, and sets or clears the shared analytics user context. Both public track methods build
 * subject metadata and then go through TrackUpdateEventAsync, which takes one UTC time and uses it
 * for both sends. A false result from the audit send and any exception from the analytics send are
 * logged as warnings rather than thrown.
 */
using Microsoft.Extensions.Logging;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.ConnectUpdater.Models;

namespace Quanero.ConnectUpdater.Services
{
    /// <summary>
    /// Tracks app updater lifecycle events to the audit pipeline and the CJA dataset.
    /// </summary>
    public sealed class AppUpdateAuditService : IAppUpdateAuditService
    {
        /// <summary>
        /// Reported as the update source in every completion record.
        /// </summary>
        private const string UpdateSource = "packageManager";
        /// <summary>
        /// Format for the completion timestamp: time with millisecond precision and a literal Z
        /// suffix, so 14:05:09.042 UTC renders its time part as T14:05:09.042Z. The suffix is
        /// accurate only because the value passed in comes from DateTime.UtcNow.
        /// </summary>
        private const string AdobeDateFormat = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";

        /// <summary>
        /// One static list instance is attached to every audit event this class sends, so changing
        /// it would change the event types of all of them.
        /// </summary>
        private static readonly List<string> _updateEventTypes = ["App", "Update"];

        private readonly IConnectIdentityService _identityService;
        private readonly IAuditTrackingService _auditTrackingService;
        private readonly IAnalyticsService _analyticsService;
        private readonly IAnalyticsContextService _analyticsContext;
        private readonly ILogger<AppUpdateAuditService> _logger;

        /// <summary>
        /// Set once by EnsureAuthenticatedContextAsync and reused for all later audit events. It
        /// stays null until then, so events tracked earlier carry no captured context.
        /// </summary>
        private AuditContextSnapshot? _capturedContext;

        public AppUpdateAuditService(
            IConnectIdentityService identityService,
            IAuditTrackingService auditTrackingService,
            IAnalyticsService analyticsService,
            IAnalyticsContextService analyticsContext,
            ILogger<AppUpdateAuditService> logger)
        {
            _identityService = identityService;
            _auditTrackingService = auditTrackingService;
            _analyticsService = analyticsService;
            _analyticsContext = analyticsContext;
            _logger = logger;
        }

        public async Task EnsureAuthenticatedContextAsync(CancellationToken cancellationToken = default)
        {
            // Identity is resolved at most once per instance, and later calls keep the first
            // snapshot even if it was unauthenticated.
            if (_capturedContext is not null)
            {
                return;
            }

            UpdaterContextIds ids = await _identityService.GetContextAsync(cancellationToken).ConfigureAwait(false);

            // The lookup must report success and both ids must be non-blank. For example, Success
            // true with a blank CompanyId still produces the unauthenticated snapshot.
            bool hasIds = ids.Success && !string.IsNullOrWhiteSpace(ids.UserId) && !string.IsNullOrWhiteSpace(ids.CompanyId);

            // The login, session and visit ids are left empty because the identity result supplies
            // only a user id and a company id.
            _capturedContext = hasIds
                ? new AuditContextSnapshot
                {
                    AuthenticationState = AuthenticationState.Authenticated,
                    UserContext = new UserContext
                    {
                        GlobalUserId = ids.UserId,
                        GlobalCustomerId = ids.CompanyId,
                        Auth0UserId = string.Empty,
                        LoginSessionId = string.Empty,
                        WorkspaceVisitId = string.Empty
                    }
                }
                : new AuditContextSnapshot
                {
                    AuthenticationState = AuthenticationState.Unauthenticated,
                    UserContext = null
                };

            if (hasIds)
            {
                // The user id doubles as the unique user id, and the fields this lookup cannot
                // provide are set to empty, false or zero.
                _analyticsContext.SetUserContext(new AnalyticsUserContext
                {
                    GlobalUserId = ids.UserId,
                    GlobalCustomerId = ids.CompanyId,
                    UniqueUserId = ids.UserId,
                    UserEmail = string.Empty,
                    OrganizationName = string.Empty,
                    IsTrialCompany = false,
                    IsTrialUser = false,
                    AssociatedOrganizationsCount = 0,
                    UserRole = string.Empty,
                    OAuthId = string.Empty
                });
            }
            else
            {
                // Clearing means analytics snapshots taken later carry no user, rather than
                // whatever context was set before.
                _analyticsContext.ClearUserContext();
            }
        }

        /// <summary>
        /// Records a successful update. updateEnabledAt reaches only the analytics completion
        /// record, not the audit event.
        /// </summary>
        public Task TrackUpdateCompletedAsync(
            string? targetVersion = null,
            string? updateEnabledAt = null,
            CancellationToken cancellationToken = default)
        {
            Dictionary<string, object?> subjectMetadata = BuildSubjectMetadata(
                "app.update.completed",
                targetVersion);

            return TrackUpdateEventAsync(
                AppAuditOperation.Complete,
                OperationState.Success,
                subjectMetadata,
                targetVersion,
                failureReason: null,
                updateEnabledAt,
                cancellationToken);
        }

        /// <summary>
        /// Records a failed update. failureReason goes into the subject metadata, the audit error
        /// code and message, and the analytics failure fields.
        /// </summary>
        public Task TrackUpdateFailedAsync(
            string failureReason,
            string? targetVersion = null,
            CancellationToken cancellationToken = default)
        {
            Dictionary<string, object?> subjectMetadata = BuildSubjectMetadata(
                "app.update.failed",
                targetVersion);
            subjectMetadata["failureReason"] = failureReason;

            return TrackUpdateEventAsync(
                AppAuditOperation.Fail,
                OperationState.Success,
                subjectMetadata,
                targetVersion,
                failureReason,
                updateEnabledAt: null,
                cancellationToken);
        }

        /// <summary>
        /// Builds a new dictionary on each call with the event name and, only when it is non-blank,
        /// the target version; a blank or whitespace version is left out rather than stored as
        /// empty.
        /// </summary>
        private static Dictionary<string, object?> BuildSubjectMetadata(string epicEventName, string? targetVersion)
        {
            Dictionary<string, object?> metadata = new()
            {
                ["epicEventName"] = epicEventName
            };

            if (!string.IsNullOrWhiteSpace(targetVersion))
            {
                metadata["targetVersion"] = targetVersion;
            }

            return metadata;
        }

        private async Task TrackUpdateEventAsync(
            AppAuditOperation operation,
            OperationState operationState,
            Dictionary<string, object?> subjectMetadata,
            string? targetVersion,
            string? failureReason,
            string? updateEnabledAt,
            CancellationToken cancellationToken)
        {
            // Cancellation is checked only here, before anything is sent, and the token is not
            // passed on to either send.
            cancellationToken.ThrowIfCancellationRequested();

            // One timestamp feeds both the audit event and the analytics record, so the two
            // describe the same instant.
            DateTime occurredAt = DateTime.UtcNow;

            AuditEvent auditEvent = new()
            {
                Operation = operation.ToOperationName(),
                OperationState = operationState,
                EventTypes = _updateEventTypes,
                PlatformEnvironment = "app",
                OccurredAt = occurredAt,
                SubjectMetadata = subjectMetadata,
                CapturedContext = _capturedContext,
                ErrorCode = failureReason,
                ErrorMessage = failureReason
            };

            // A false return is logged and the analytics send still goes ahead. An exception from
            // this call is not caught here, so it skips the analytics send.
            if (!await _auditTrackingService.TrackAuditEvent(auditEvent).ConfigureAwait(false))
            {
                _logger.LogWarning(
                    "Failed to send {AuditOperation} audit event",
                    operation.ToOperationName());
            }

            await TrySendUpdateCjaEventAsync(operation, occurredAt, targetVersion, failureReason, updateEnabledAt)
                .ConfigureAwait(false);
        }

        private async Task TrySendUpdateCjaEventAsync(
            AppAuditOperation operation,
            DateTime occurredAt,
            string? targetVersion,
            string? failureReason,
            string? updateEnabledAt)
        {
            // Any operation other than Fail counts as completion, so exactly one of the completion
            // or failure detail blocks is filled.
            bool isFailure = operation == AppAuditOperation.Fail;
            AdobeAnalyticsEventName cjaEvent = isFailure
                ? AdobeAnalyticsEventName.AppUpdateFailure
                : AdobeAnalyticsEventName.AppUpdateComplete;
            var eventName = cjaEvent.ToEventName();

            // Invariant culture keeps the digits and separators fixed regardless of the machine's
            // locale.
            string timestamp = occurredAt.ToString(AdobeDateFormat, System.Globalization.CultureInfo.InvariantCulture);
            // Blank or whitespace values become null, so the record carries no enabled time
            // instead of an empty string.
            string? updateEnabledTimestamp = string.IsNullOrWhiteSpace(updateEnabledAt) ? null : updateEnabledAt;

            try
            {
                _logger.LogInformation("Sending CJA event {EventName}", eventName);

                // On failure the record carries the API, page error and failure blocks, with the
                // event name reused as the error code; on completion only the completion block is
                // set. The analytics context snapshot is taken here, so it reflects whatever
                // EnsureAuthenticatedContextAsync last set or cleared.
                AdobeAnalyticsEvent cjaRecord = new()
                {
                    EventName = eventName,
                    EventNameEnum = cjaEvent,
                    Timestamp = occurredAt,
                    CapturedContext = _analyticsContext.CreateSnapshot(),
                    ApiDetails = isFailure
                        ? new ApiDetails
                        {
                            Success = false
                        }
                        : null,
                    PageError = isFailure
                        ? new PageError
                        {
                            ErrorCode = eventName,
                            ErrorType = "appUpdate",
                            ErrorMessage = failureReason ?? string.Empty
                        }
                        : null,
                    AppUpdateComplete = isFailure
                        ? null
                        : new AppUpdateCompleteDetails
                        {
                            CurrentAppVersion = targetVersion ?? string.Empty,
                            UpdateSource = UpdateSource,
                            UpdatedTimestamp = timestamp,
                            UpdateEnabledTimestamp = updateEnabledTimestamp
                        },
                    AppUpdateFailure = !isFailure
                        ? null
                        : new AppUpdateFailureDetails
                        {
                            FailureType = failureReason ?? string.Empty,
                            FailureMessage = failureReason ?? string.Empty,
                            CurrentAppVersion = targetVersion
                        }
                };

                // Sent as a one-element batch.
                await _analyticsService.TrackEventsAsync(new[] { cjaRecord }).ConfigureAwait(false);

                _logger.LogInformation("CJA event {EventName} sent", eventName);
            }
            catch (Exception analyticsEx)
            {
                // Any analytics error is swallowed after logging, so a failed analytics send never
                // fails the tracking call.
                _logger.LogWarning(analyticsEx, "Failed to send app update CJA event {EventName}", eventName);
            }
        }
    }
}
