/*
 * Records a project ID for a document. For hosts that pass the iWork check, it reads any existing
 * document metadata through the GraphQL client and saves it again with the new project ID, keeping
 * the known fonts, type and version. It then updates a local metadata cache. For other hosts it
 * reports success without writing. Every outcome, including exceptions, becomes a
 * WriteDocumentProjectIdResponse to the requester, followed by a true acknowledgement.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.GraphQlClient.Interfaces;
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.IWorkIntegration.Actors;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    /// <summary>
    /// Handles WRITE_DOCUMENT_PROJECT_ID requests from Plugin.Host.
    /// For iWork documents, saves the project ID with the document metadata through the GraphQL client.
    /// For other hosts the write is skipped.
    /// </summary>
    public class WriteDocumentProjectIdHandler : BaseZeroMqHandler
    {
        private readonly IGqlClient _gqlClient;
        private readonly IDocumentIdentifierExtractor _identifierExtractor;
        private readonly IBuildInfo _buildInfo;
        /// <summary>
        /// Local cache keyed by document path; it is read for fonts when no metadata was fetched
        /// and written after each successful save.
        /// </summary>
        private readonly IWorkDocumentMetadataCache _iWorkMetadataCache;

        public WriteDocumentProjectIdHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IGqlClient gqlClient,
            IDocumentIdentifierExtractor identifierExtractor,
            IBuildInfo buildInfo,
            IWorkDocumentMetadataCache iWorkMetadataCache) : base(jsonParser, zeroMqClient)
        {
            _gqlClient = gqlClient;
            _identifierExtractor = identifierExtractor;
            _buildInfo = buildInfo;
            _iWorkMetadataCache = iWorkMetadataCache;

            // ReceiveAsync keeps the actor's context across awaits and processes no other message
            // until the task finishes, so Sender is still the requester in the finally block.
            ReceiveAsync<ZeroMqMessageWrapper<WriteDocumentProjectIdRequestData>>(HandleWriteDocumentProjectIdAsync);
        }

        private async Task HandleWriteDocumentProjectIdAsync(ZeroMqMessageWrapper<WriteDocumentProjectIdRequestData> message)
        {
            try
            {
                var request = GetValidatedData<WriteDocumentProjectIdRequestData>(message);
                // A null project ID is treated as empty, which the log reports as clear=true and
                // which becomes null before saving.
                var documentProjectId = request.DocumentProjectId ?? string.Empty;
                Logger.Info(
                    "WRITE_DOCUMENT_PROJECT_ID accepted from {SenderId} for {DocumentPath} (host={PluginHost}, clear={Clear})",
                    message.Context.SenderId,
                    request.DocumentPath,
                    request.PluginHost,
                    string.IsNullOrEmpty(documentProjectId));

                bool success;
                string responseMessage;

                // Only hosts accepted by IsIWorkHost reach the GraphQL write; all others take the
                // skip branch below with success true.
                if (IWorkDocumentMonitorActor.IsIWorkHost(request.PluginHost))
                {
                    (success, responseMessage) = await HandleIWorkWriteAsync(request, documentProjectId);
                }
                else
                {
                    Logger.Info("Skipping documentProjectId slug write for {DocumentPath} (Adobe slug write disabled)",
                        request.DocumentPath);
                    success = true;
                    responseMessage = "DocumentProjectId slug write skipped";
                }

                // A failure that the iWork path returns rather than throws still reaches this
                // point and is sent with Success false.
                SendResponseToSender(message, ZeroMqResponseEvent.WriteDocumentProjectIdResponse, new WriteDocumentProjectIdZeroMqResponse
                {
                    Success = success,
                    Message = responseMessage
                });
            }
            catch (Exception ex)
            {
                // Any exception from validation, identifier extraction or the GraphQL calls lands
                // here and is reported with its own message.
                Logger.Error(ex, "Error processing WRITE_DOCUMENT_PROJECT_ID request from sender {SenderId}", message.Context.SenderId);
                SendResponseToSender(message, ZeroMqResponseEvent.WriteDocumentProjectIdResponse, new WriteDocumentProjectIdZeroMqResponse
                {
                    Success = false,
                    Message = ex.Message
                });
            }
            finally
            {
                // The acknowledgement goes out after the response on every path.
                Sender.Tell(true);
            }
        }

        private async Task<(bool Success, string Message)> HandleIWorkWriteAsync(
            WriteDocumentProjectIdRequestData request,
            string documentProjectId)
        {
            // Without a file identifier nothing can be looked up or saved, so the method returns
            // false before any GraphQL call.
            var fileIdentifier = await _identifierExtractor.ExtractIdentifierAsync(request.DocumentPath);
            if (string.IsNullOrEmpty(fileIdentifier))
            {
                return (false, "Could not extract file identifier from iWork document");
            }

            // Fetch existing document metadata to preserve font info.
            // If the document is not yet registered, the query will fail — continue with defaults.
            var existingMetadataResponse = await _gqlClient.GetDocumentMetadataAsync(
                new DocumentMetadataInput(fileIdentifier));

            // A failed lookup leaves metadata null, so every later value falls back: fonts to an
            // empty list, and type and version to the defaults below.
            var metadata = existingMetadataResponse.Success ? existingMetadataResponse.Metadata : null;

            if (!existingMetadataResponse.Success)
            {
                var errors = existingMetadataResponse.Errors != null
                    ? string.Join("; ", existingMetadataResponse.Errors.Select(e => $"[{e.Code}] {e.Message}"))
                    : "unknown error";
                Logger.Warning(
                    "GetDocumentMetadata returned Success=false for fileIdentifier={0}: {1}; proceeding with upsert",
                    fileIdentifier, errors);
            }

            // Existing fonts are copied into save inputs so the save keeps them; a missing Md5
            // becomes an empty string, and the eighth argument is always passed as null.
            var fontsInput = metadata?.FontsInfo?.Select(f => new SaveDocumentMetadataFontInput(
                f.PsName,
                f.Md5 ?? string.Empty,
                f.FamilyName,
                f.FontSenseId,
                f.Format,
                f.Version,
                f.Is3pf,
                null,
                f.StyleId)).ToList() ?? new List<SaveDocumentMetadataFontInput>();

            // Example: with no metadata and PluginHost "Pages", the type becomes "iworks-pages"
            // and the version becomes the app's build version.
            var documentType = metadata?.Type ?? $"iworks-{request.PluginHost.ToLowerInvariant()}";
            var documentVersion = metadata?.Version ?? _buildInfo.AppVersion.ToString();
            // Empty or whitespace IDs are saved as null; for example, " " is sent as null, which
            // clears the ID rather than storing blanks.
            string? documentProjectIdOrNull = string.IsNullOrWhiteSpace(documentProjectId) ? null : documentProjectId;

            var input = new SaveDocumentMetadataInput(
                fileIdentifier,
                fontsInput,
                documentType,
                documentVersion,
                documentProjectIdOrNull);

            var response = await _gqlClient.SaveDocumentMetadataAsync(input);

            if (!response.Success)
            {
                // Errors are joined as "[code] message" pairs separated by "; ", for example "[A]
                // x; [B] y"; the cache is left untouched on this path.
                var errors = response.Errors != null
                    ? string.Join("; ", response.Errors.Select(e => $"[{e.Code}] {e.Message}"))
                    : "unknown error";
                return (false, errors);
            }

            // Cache the font snapshot keyed by file path; without fetched metadata,
            // fall back to the fonts already in the cache.
            var fontsForCache = metadata?.FontsInfo
                ?? _iWorkMetadataCache.GetFontsInfo(request.DocumentPath)
                ?? Array.Empty<DocumentFontInfo>();
            // Runs only after a successful save and stores the same project ID value that was
            // saved, so a cleared ID is cached as null.
            _iWorkMetadataCache.Store(request.DocumentPath, fontsForCache, documentProjectIdOrNull);

            return (true, "DocumentProjectId saved successfully");
        }
    }
}
