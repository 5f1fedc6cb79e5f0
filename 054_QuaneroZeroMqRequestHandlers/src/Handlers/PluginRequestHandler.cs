/*
 * Serves font-metadata requests that arrive over ZeroMQ, running as an actor. Each wrapped request
 * is validated, and its non-blank MD5 hashes go to the font storage actor through Ask. The reply
 * becomes a FontMetaDataApiResponse, which is returned through SendResponseToSender under the
 * InstalledFontsReceived event. Any exception on that path instead produces a failure response
 * with an empty font list, and the actor replies true to its sender once handling ends.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers
{
    public class PluginRequestHandler : BaseZeroMqHandler
    {
        /// <summary>
        /// Storage actor that is queried for metadata; it is supplied by the caller, not created
        /// here.
        /// </summary>
        private readonly IActorRef _fontStorageActor;

        public PluginRequestHandler(
            IJsonParser jsonParser,
            IZeroMqClient zeroMqClient,
            IActorRef fontStorageActor) : base(jsonParser, zeroMqClient)
        {
            _fontStorageActor = fontStorageActor;
            ReceiveAsync<ZeroMqMessageWrapper<FontMetaDataApiRequest>>(HandleMetadataRequestAsync);
        }

        private async Task HandleMetadataRequestAsync(ZeroMqMessageWrapper<FontMetaDataApiRequest> requestMessage)
        {
            Logger.Info(
                "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Fetch font metadata",
                DateTime.UtcNow,
                requestMessage.Context.CorrelationId ?? "N/A"
                );
            try
            {
                var request = GetValidatedData<FontMetaDataApiRequest>(requestMessage);

                // Null, empty and whitespace hashes are dropped while duplicates stay, so hashes
                // "a", " ", "a" give an array of two.
                var md5s = request.Fonts
                    .Where(f => !string.IsNullOrWhiteSpace(f.Md5))
                    .Select(f => f.Md5)
                    .ToArray();

                Logger.Debug("Fetching metadata for {Count} fonts", md5s.Length);

                var fontRequest = new FetchFontMetaDataByMdFives(md5s, "user");
                // No timeout is passed here; if the Ask faults, the exception reaches the catch
                // block.
                var fontResponse = await _fontStorageActor.Ask<FetchFontMetaDataByMdFivesResponse>(fontRequest);

                // Success depends only on whether the storage reply carries an exception, and
                // Message falls back to "Success" when it does not.
                var response = new FontMetaDataApiResponse
                {
                    Success = fontResponse.Exception == null,
                    Message = fontResponse.Exception?.Message ?? "Success",
                    Data = new Data
                    {
                        Fonts = fontResponse.FontMetaDataByMd5Five.Values.ToList()
                    }
                };
                
                SendResponseToSender(requestMessage, ZeroMqResponseEvent.InstalledFontsReceived, response);
                // The logged count is the number of hashes requested, not the number of fonts
                // returned.
                Logger.Info(
                    "Workflow {WorkflowName} message enqueued at {Timestamp}, Successfully processed FetchFontMetaData request with {Count} fonts , CorrelationId: {CorrelationId}",
                    "Fetch font metadata",
                    DateTime.UtcNow,
                    md5s.Length,
                    requestMessage.Context.CorrelationId ?? "N/A"
                    );
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing FetchFontMetaData request - {Reason}, CorrelationId: {CorrelationId}",
                    "Fetch font metadata",
                    DateTime.UtcNow,
                    ex.Message,
                    requestMessage.Context.CorrelationId ?? "N/A");
                
                // Failures use the same response event, so clients tell them apart by Success
                // being false and by the exception message.
                var response = new FontMetaDataApiResponse
                {
                    Success = false,
                    Message = ex.Message,
                    Data = new Data
                    {
                        Fonts = new List<FontMetaData>()
                    }
                };
                
                SendResponseToSender(requestMessage, ZeroMqResponseEvent.InstalledFontsReceived, response);
            }
            finally
            {
                // Runs after both the success and failure paths, so the sender gets true even when
                // the request failed.
                Sender.Tell(true);
            }
        }
    }
}
