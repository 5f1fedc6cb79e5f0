/*
 * Answers a font difference request that arrives as an actor message. It validates the payload and
 * turns each from/to MD5 pair into a GraphQL input. It then awaits the comparison from the GraphQL
 * client, maps the returned pairs and their changes into the response model, and sends a
 * FontDiffResult event back to the requesting peer. Any exception along the way produces the same
 * event with Success false and the exception text, and the sender is acknowledged with true in
 * every outcome.
 */
using Akka.Actor;
using Akka.Event;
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
    public class FontDiffHandler : BaseZeroMqHandler
    {
        private readonly IGqlClient _gqlClient;

        public FontDiffHandler(IJsonParser jsonParser, IZeroMqClient zeroMqClient, IGqlClient gqlClient) : base(jsonParser, zeroMqClient)
        {
            _gqlClient = gqlClient;
            // ReceiveAsync makes the actor finish this handler before it takes its next message,
            // so font diff requests are processed one at a time.
            ReceiveAsync<ZeroMqMessageWrapper<FontDiffRequestData>>(HandleFontDiffAsync);
        }

        private async Task HandleFontDiffAsync(ZeroMqMessageWrapper<FontDiffRequestData> message)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
                "Font diff", DateTime.UtcNow, message.Context.CorrelationId ?? "N/A");

            try
            {
                // Validation runs inside the try, so a rejected payload lands in the catch and
                // still gets a FontDiffResult reply with Success false.
                FontDiffRequestData request = GetValidatedData(message);
                Logger.Info("FONT_DIFF accepted from {SenderId}: {PairCount} pair(s)", message.Context.SenderId, request.Pairs.Count);

                // Pairs are copied in request order, one input pair per request pair, so a request
                // with two pairs sends exactly two pairs to GraphQL.
                GraphQLClient.Contracts.Inputs.FontDifferenceInput input = new GraphQLClient.Contracts.Inputs.FontDifferenceInput
                {
                    Pairs = new List<GraphQLClient.Contracts.Inputs.FontDifferenceMd5Pair>(
                        request.Pairs.Select(p => new GraphQLClient.Contracts.Inputs.FontDifferenceMd5Pair
                        {
                            FromMd5 = p.FromMd5,
                            ToMd5 = p.ToMd5
                        })
                    )
                };

                Logger.Info("FONT_DIFF sent to GraphQL: {PairCount} pair(s)", input.Pairs.Count);
                IList<GraphQLClient.Contracts.Models.FontDifferencePair> response = await _gqlClient.GetFontDifferenceAsync(input);
                Logger.Info("FONT_DIFF received from GraphQL: {PairCount} pair(s)", response.Count);

                List<FontDiffPairResultItem> resultItems = MapPairs(response);

                // On success Message is an empty string and Data carries the mapped pairs.
                FontDiffZeroMqResponse messageResponse = new FontDiffZeroMqResponse
                {
                    Success = true,
                    Message = string.Empty,
                    Data = new FontDiffData { Pairs = resultItems }
                };

                SendResponseToSender(message, ZeroMqResponseEvent.FontDiffResult, messageResponse);
                Logger.Info("FONT_DIFF sent to {SenderId}", message.Context.SenderId);

                Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                    "Font diff", DateTime.UtcNow, message.Context.CorrelationId ?? "N/A");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing FONT_DIFF request for {SenderId} - {Reason}, CorrelationId: {CorrelationId}",
                    "Font diff", DateTime.UtcNow, message.Context.SenderId, ex.Message, message.Context.CorrelationId ?? "N/A");

                // The error reply uses the same event type and an empty FontDiffData rather than
                // null, so the peer gets a FontDiffResult whether or not processing succeeded.
                FontDiffZeroMqResponse errorMessage = new FontDiffZeroMqResponse
                {
                    Success = false,
                    Message = ex.Message,
                    Data = new FontDiffData()
                };
                SendResponseToSender(message, ZeroMqResponseEvent.FontDiffResult, errorMessage);
            }
            finally
            {
                // Runs after both paths and acknowledges with true even when processing failed.
                Sender.Tell(true);
            }
        }

        /// <summary>
        /// Converts GraphQL result pairs into response items in the same order, copying severity,
        /// both MD5s and each change's type and category.
        /// </summary>
        private static List<FontDiffPairResultItem> MapPairs(IList<GraphQLClient.Contracts.Models.FontDifferencePair> pairs)
        {
            // The list is pre-sized to the response count because exactly one item is added per
            // pair.
            List<FontDiffPairResultItem> items = new List<FontDiffPairResultItem>(pairs.Count);

            foreach (GraphQLClient.Contracts.Models.FontDifferencePair pair in pairs)
            {
                // Each change's Field is turned into its string form, and a null Field stays null
                // instead of throwing.
                items.Add(new FontDiffPairResultItem
                {
                    Severity = pair.Severity,
                    FromMd5 = pair.FromMd5,
                    ToMd5 = pair.ToMd5,
                    Changes = pair.Changes.Select(change => new FontDiffChangeResult
                    {
                        ChangeType = change.ChangeType,
                        Category = change.Category,
                        Field = change.Field?.ToString()
                    }).ToList()
                });
            }

            return items;
        }
    }
}
