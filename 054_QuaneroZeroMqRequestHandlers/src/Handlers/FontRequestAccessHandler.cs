/*
 * Handles requests for access to fonts identified by style id. After validating the payload it
 * asks the GraphQL client for access results and merges per-style results and field errors into
 * one item per style id. It replies with a FontRequestAccessResult event whose message summarises
 * full, partial or no success. When the request came from an imported PDF document and every font
 * succeeded, it also posts an audit event to the audit worker actor resolved at construction.
 * Failures produce a reply carrying only the exception text, and the original sender is
 * acknowledged with true in every outcome.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Models;
using Quanero.Audit.Services;
using Quanero.Database.Contracts.Enums;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    public class FontRequestAccessHandler : BaseZeroMqHandler
    {
        private readonly IGqlClient _gqlClient;
        /// <summary>
        /// Audit worker reference, looked up once in the constructor and used only for
        /// fire-and-forget audit messages.
        /// </summary>
        private readonly IActorRef _auditEventWorker;

        public FontRequestAccessHandler(IActorDependencyResolver actorDependencyResolver, IJsonParser jsonParser, IZeroMqClient zeroMqClient, IGqlClient gqlClient) : base(jsonParser, zeroMqClient)
        {
            _gqlClient = gqlClient;
            _auditEventWorker = actorDependencyResolver.GetRequiredServiceActor(Shareable.Contracts.Enums.ActorRegistry.AuditEventWorker);
            ReceiveAsync<ZeroMqMessageWrapper<FontRequestAccessData>>(HandleGetFontRequestAccessAsync);
        }

        private async Task HandleGetFontRequestAccessAsync(ZeroMqMessageWrapper<FontRequestAccessData> message)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Font request access", DateTime.UtcNow, message.Context.CorrelationId ?? "N/A");

            // Sender is captured before the first await, so the acknowledgement in finally goes to
            // the actor that delivered this message.
            IActorRef originalSender = Sender;

            try
            {
                // This log runs before validation and uses null-safe access, so a payload without
                // Data or Fonts logs a count of 0 instead of throwing.
                Logger.Info("Processing FontRequestAccessData request with {Count} fonts", message.Data?.Fonts?.Count ?? 0);

                FontRequestAccessData request = GetValidatedData(message);

                List<FontResponseItem> fontResponses = await FetchFontAccessResponsesAsync(request);
                // The audit decision uses the merged responses rather than the request. A style id
                // reported only through GraphQL errors therefore counts as a failure and blocks
                // the audit.
                if (ShouldEmitImportedFontRequestedAudit(request, fontResponses))
                {
                    EmitImportedFontRequestedAuditEvent(message, request);
                }

                // Type carries the request source's enum name, for example "ImportedPdfDocument".
                FontRequestResponseWrapper messageResponse = new FontRequestResponseWrapper
                {
                    Type = request.Source.ToString(),
                    Message = BuildFontRequestAccessMessage(fontResponses),
                    Data = new FontRequestAccessResponse
                    {
                        Fonts = fontResponses
                    }
                };

                SendResponseToSender(message, ZeroMqResponseEvent.FontRequestAccessResult, messageResponse);

                Logger.Info("Successfully processed FontRequestAccessData request with {Count} fonts",
                    request.Fonts?.Count ?? 0);

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Font request access", DateTime.UtcNow, message.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing FontRequestAccess request - {Reason}, CorrelationId: {CorrelationId}",
                    "Font request access", DateTime.UtcNow, ex.Message, message.Context.CorrelationId ?? "N/A");

                // The error reply sets only Message; Type and Data keep their default values.
                FontRequestResponseWrapper errorMessage = new FontRequestResponseWrapper { Message = ex.Message };
                SendResponseToSender(message, ZeroMqResponseEvent.FontRequestAccessResult, errorMessage);
            }
            finally
            {
                originalSender.Tell(true);
            }
        }

        private async Task<List<FontResponseItem>> FetchFontAccessResponsesAsync(FontRequestAccessData request)
        {
            // Sends one style id per requested font, in request order; blank style ids are not
            // filtered at this point.
            GraphQLClient.Contracts.Inputs.FontAccessRequestInput input = new GraphQLClient.Contracts.Inputs.FontAccessRequestInput
            {
                StyleIds = request.Fonts.Select(f => f.StyleId).ToList()
            };

            GraphQLClient.Contracts.Models.FontAccessRequestResponse response = await _gqlClient.GetFontRequestAccessAsync(input);
            Logger.Info("Fetched font request access for {Count} fonts", response.Results.Count);

            return MapToFontResponseItems(response);
        }

        /// <summary>
        /// Merges results and errors into one item per style id, using an ordinal, case-sensitive
        /// dictionary where a later result with the same style id replaces an earlier one. For
        /// example, results A succeeded and B failed with no error, plus errors B "denied" and C
        /// "missing", give A succeeded, B failed with "denied", and C failed with "missing" and a
        /// null status.
        /// </summary>
        private static List<FontResponseItem> MapToFontResponseItems(GraphQLClient.Contracts.Models.FontAccessRequestResponse gqlResponse)
        {
            Dictionary<string, FontResponseItem> fontResponses = new Dictionary<string, FontResponseItem>(StringComparer.Ordinal);

            foreach (var result in gqlResponse.Results)
            {
                // A result without a style id cannot be keyed, so it is dropped.
                if (!string.IsNullOrWhiteSpace(result.StyleId))
                {
                    fontResponses[result.StyleId] = CreateFontResponseItem(
                        styleId: result.StyleId,
                        success: result.Success,
                        error: result.Error,
                        status: result.Status
                    );
                }
            }

            foreach (GraphQLClient.Contracts.Models.FontAccessRequestError error in gqlResponse.Errors)
            {
                // An error with no field cannot be tied to a style id, so it is skipped.
                if (string.IsNullOrWhiteSpace(error.Field))
                {
                    continue;
                }

                if (fontResponses.TryGetValue(error.Field, out FontResponseItem? fontResponse))
                {
                    // An error only fills in a failed item that has no error text yet. Successful
                    // items and existing messages stay unchanged, so the first matching error
                    // wins.
                    if (!fontResponse.Success && string.IsNullOrWhiteSpace(fontResponse.Error))
                    {
                        fontResponse.Error = error.Message;
                    }
                }
                else
                {
                    // A style id that appears only in errors still gets a failed item, so it is
                    // reported to the peer and counts against overall success.
                    fontResponses[error.Field] = CreateFontResponseItem(
                        styleId: error.Field,
                        success: false,
                        error: error.Message,
                        status: null
                    );
                }
            }

            return fontResponses.Values.ToList();
        }

        private static FontResponseItem CreateFontResponseItem(string styleId, bool success, string? error, string? status)
        {
            return new FontResponseItem
            {
                StyleId = styleId,
                Success = success,
                Error = error,
                Status = status
            };
        }

        /// <summary>
        /// Picks the summary text. An empty list gives the generic failure text, and all succeeded
        /// gives the success text. All failed gives the first non-blank error or the generic
        /// failure. A mix gives the partial text, so A succeeded plus B failed yields "completed
        /// with partial success".
        /// </summary>
        private static string BuildFontRequestAccessMessage(List<FontResponseItem> fontResponses)
        {
            if (fontResponses.Count == 0)
            {
                return "Font request access failed";
            }

            if (fontResponses.All(fontResponse => fontResponse.Success))
            {
                return "Font request access processed successfully";
            }

            if (fontResponses.All(fontResponse => !fontResponse.Success))
            {
                return fontResponses.FirstOrDefault(fontResponse => !string.IsNullOrWhiteSpace(fontResponse.Error))?.Error
                    ?? "Font request access failed";
            }

            return "Font request access completed with partial success";
        }

        /// <summary>
        /// Audits only the imported PDF source with at least one response, all of them successful.
        /// The Count check is needed because All returns true on an empty list.
        /// </summary>
        private static bool ShouldEmitImportedFontRequestedAudit(
            FontRequestAccessData request,
            List<FontResponseItem> fontResponses)
        {
            return request.Source == RequestSource.ImportedPdfDocument
                && fontResponses.Count > 0
                && fontResponses.All(fontResponse => fontResponse.Success);
        }

        private void EmitImportedFontRequestedAuditEvent(
            ZeroMqMessageWrapper<FontRequestAccessData> message,
            FontRequestAccessData request)
        {
            // The MD5 and style id lists are filtered independently, so they can differ in length
            // and are not aligned by index.
            List<string> md5List = request.Fonts
                .Where(f => !string.IsNullOrWhiteSpace(f.Md5))
                .Select(f => f.Md5)
                .ToList();

            List<string> styleIdList = request.Fonts
                .Where(f => !string.IsNullOrWhiteSpace(f.StyleId))
                .Select(f => f.StyleId)
                .ToList();

            // A new GUID is used when the request has no correlation id, so the audit event always
            // carries one.
            string correlationId = message.Context.CorrelationId ?? Guid.NewGuid().ToString();

            AuditEvent auditEvent = PluginAuditEventHelper.BuildImportedFontRequestedEvent(
                message.Context.SenderId,
                md5List,
                styleIdList,
                correlationId);

            // Tell is fire-and-forget, so the reply to the peer does not wait for the audit
            // worker.
            _auditEventWorker.Tell(new AuditActorMessages.SendAuditEvent(auditEvent));
        }
    }
}
