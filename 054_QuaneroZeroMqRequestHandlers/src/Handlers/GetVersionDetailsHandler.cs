/*
 * Answers a ZeroMQ request for version details of a list of MD5 hashes. The handler validates the
 * payload and asks the font storage actor for the metadata of all the hashes in one message. It
 * then builds one result item per requested hash, in request order, and sends the combined
 * response back through the base class. Any exception along the way is logged and turned into a
 * failure response. In every case the Akka sender is finally told true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Services;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handles GetVersionDetailsRequestEvent by mapping each MD5 to its catalog metadata
/// via <see cref="FetchFontMetaDataByMdFives"/> and returning one result item per input MD5
/// (MD5s without metadata still produce an entry).
/// </summary>
public class GetVersionDetailsHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Injected actor that is asked for metadata with FetchFontMetaDataByMdFives and must reply
    /// with FetchFontMetaDataByMdFivesResponse.
    /// </summary>
    private readonly IActorRef _fontStorageActor;

    /// <summary>
    /// Initializes the GetVersionDetailsHandler with required dependencies
    /// </summary>
    public GetVersionDetailsHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef fontStorageActor)
        : base(jsonParser, zeroMqClient)
    {
        _fontStorageActor = fontStorageActor;
        // ReceiveAsync stops this actor from taking its next message until the returned task
        // completes, so Sender still refers to the request's sender when the finally block runs
        // after the await.
        ReceiveAsync<ZeroMqMessageWrapper<GetVersionDetailsRequestData>>(HandleGetVersionDetailsAsync);
    }

    /// <summary>
    /// Handles GetVersionDetailsRequest messages by querying font metadata from FontStorageActor and responding with results.
    /// </summary>
    private async Task HandleGetVersionDetailsAsync(ZeroMqMessageWrapper<GetVersionDetailsRequestData> message)
    {
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get version details",
            DateTime.UtcNow,
            message.Context.CorrelationId ?? "N/A");

        try
        {
            GetVersionDetailsRequestData request =
                GetValidatedData<GetVersionDetailsRequestData>(message);

            Logger.Debug(
                "Processing GetVersionDetails request with {Count} MD5s",
                request.Md5s.Count);

            // The hashes are copied into an array and sent in one batch rather than as one Ask per
            // hash; the second argument is a fixed literal.
            FetchFontMetaDataByMdFives fetchRequest = new(request.Md5s.ToArray(), "user");

            // A failed or wrongly typed reply throws here and is handled by the catch block, which
            // still sends a response.
            FetchFontMetaDataByMdFivesResponse response =
                await _fontStorageActor.Ask<FetchFontMetaDataByMdFivesResponse>(fetchRequest);

            // Capacity is preset to the request count because exactly one item is added per
            // requested hash.
            List<VersionDetailsResultItem> results = new(request.Md5s.Count);
            foreach (string md5 in request.Md5s)
            {
                FontMetaData? meta;
                // A hash missing from the response dictionary leaves meta null, but an item is
                // still added, so the result count always equals the request count. For example,
                // three hashes with two found give three items, one built with null metadata; a
                // duplicate hash in the request yields a duplicate item.
                response.FontMetaDataByMd5Five.TryGetValue(md5, out meta);

                results.Add(new VersionDetailsResultItem
                {
                    Md5 = md5,
                    VersionDetails = VersionDetailsBuilder.BuildStubVersionDetails(md5, meta).ToList(),
                    Error = null
                });
            }

            // Success depends only on the exception carried in the storage response, not on
            // per-hash lookups. Even when Exception is set, the results built above are still
            // sent.
            GetVersionDetailsZeroMqResponse zeroMqResponse = new()
            {
                Success = response.Exception == null,
                Message = response.Exception?.Message ?? string.Empty,
                Data = new GetVersionDetailsData
                {
                    Results = results
                }
            };

            SendResponseToSender(
                message,
                ZeroMqResponseEvent.GetVersionDetailsResponse,
                zeroMqResponse);

            Logger.Info(
                "Successfully processed GetVersionDetails request with {Count} MD5s",
                request.Md5s.Count);
            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get version details",
                DateTime.UtcNow,
                message.Context.CorrelationId ?? "N/A");
        }
        catch (System.Exception ex)
        {
            Logger.Error(ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetVersionDetails request - {Reason}, CorrelationId: {CorrelationId}",
                "Get version details",
                DateTime.UtcNow,
                ex.Message,
                message.Context.CorrelationId ?? "N/A");

            // The failure response carries only the exception message and a freshly constructed
            // data object, with no partial results.
            GetVersionDetailsZeroMqResponse errorResponse = new()
            {
                Success = false,
                Message = ex.Message,
                Data = new GetVersionDetailsData()
            };

            SendResponseToSender(
                message,
                ZeroMqResponseEvent.GetVersionDetailsResponse,
                errorResponse);
        }
        finally
        {
            // Runs after both the success and the failure path, so the sender of the wrapper
            // always receives true, confirming the message was handled rather than that it
            // succeeded.
            Sender.Tell(true);
        }
    }
}
