/*
 * Serves two ZeroMQ client requests about the font performance budget and broadcasts budget
 * changes to all clients. A deactivation request is sent as an Ask to the font budget management
 * actor. Its reply is piped back into this actor as a budget query that carries the original
 * client context, so both requests end in the same budget reply. The budget query counts the
 * activated fonts and evaluates that count into a budget. Budget-changed events arrive through a
 * subscription taken in PreStart and dropped in PostStop, and each one is broadcast rather than
 * sent to one client.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.FontBudgetManagement.Contracts.ActorMessages;
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

public class DeactivateUnusedFontsForBudgetHandler : BaseZeroMqHandler
{
    /// <summary>
    /// Resolved once in the constructor from the actor registry; used both for the deactivation Ask
    /// and for the budget-change subscription.
    /// </summary>
    private readonly IActorRef _fontBudgetManagementActor;
    private readonly IFontPerformanceService _fontPerformanceService;
    private readonly IFontBudgetDeactivationService _fontBudgetDeactivationService;

    public DeactivateUnusedFontsForBudgetHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorDependencyResolver actorDependencyResolver,
        IFontPerformanceService fontPerformanceService,
        IFontBudgetDeactivationService fontBudgetDeactivationService)
        : base(jsonParser, zeroMqClient)
    {
        _fontBudgetManagementActor = actorDependencyResolver
            .GetRequiredServiceActor(ActorRegistry.FontBudgetManagementActor);
        _fontPerformanceService = fontPerformanceService;
        _fontBudgetDeactivationService = fontBudgetDeactivationService;
        
        // The deactivation handler is synchronous because it only starts the Ask. The budget query
        // uses ReceiveAsync, so Akka suspends this actor's mailbox until its awaited count query
        // finishes.
        Receive<ZeroMqMessageWrapper<ZeroMqDeactivateUnusedFontsForBudgetRequest>>(HandleMessage);
        ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetFontPerformanceBudgetRequest>>(HandleGetFontPerformanceBudgetRequest);
        Receive<FontPerformanceBudgetChangedEvent>(HandleBudgetChangedEvent);
    }

    protected override void PreStart()
    {
        base.PreStart();
        // Subscribes after the base start-up has run, so budget-changed events are delivered to
        // Self and handled by HandleBudgetChangedEvent.
        _fontBudgetManagementActor.Tell(new SubscribeToFontPerformanceBudgetChangedEvent(Self));
    }

    protected override void PostStop()
    {
        // Mirrors the PreStart subscription, using the same Self reference.
        _fontBudgetManagementActor.Tell(new UnsubscribeFromFontPerformanceBudgetChangedEvent(Self));
        base.PostStop();
    }

    private void HandleMessage(ZeroMqMessageWrapper<ZeroMqDeactivateUnusedFontsForBudgetRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Deactivate unused fonts for budget", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        
        try
        {
            // Validation exceptions land in the catch below, which replies with an error under
            // GetFontPerformanceBudgetResponse rather than under a separate deactivation event.
            var zeroMqDeactivateFontsToImproveFontPerformanceRequest =
                GetValidatedData<ZeroMqDeactivateUnusedFontsForBudgetRequest>(wrapper);

            // Ask FontBudgetManagementActor
            var deactivateFontsToImproveFontPerformance = 
                new DeactivateFontsToImproveFontPerformance(zeroMqDeactivateFontsToImproveFontPerformanceRequest.Mode);
            // The management actor replies with the outcome. It comes back here as a budget query
            // of the same client, so the client gets the updated budget under
            // GetFontPerformanceBudgetResponse (the response paired with this request), or the
            // deactivation's error through the query's error reply.
            _fontBudgetManagementActor.Ask<DeactivateUnusedFontsResponse>(deactivateFontsToImproveFontPerformance)
                .PipeTo(Self, success: response => new ZeroMqMessageWrapper<ZeroMqGetFontPerformanceBudgetRequest>
                {
                    Data = new ZeroMqGetFontPerformanceBudgetRequest(),
                    Context = wrapper.Context,
                    ValidationException = response.Exception
                });
            
            // Logged once the Ask has been issued, not when it completes; the deactivation outcome
            // is still pending at this point.
            Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}. Asked FontBudgetManagementActor to DeactivateFontsToImproveFontPerformance with mode {requestMode}; the budget reply follows its answer",
                "Deactivate unused fonts for budget", DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A", zeroMqDeactivateFontsToImproveFontPerformanceRequest.Mode);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing DeactivateUnusedFontsForBudget request - {Reason}, CorrelationId: {CorrelationId}",
                "Deactivate unused fonts for budget", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            // Only failures raised before or while issuing the Ask reach here; an error reported
            // in the deactivation reply arrives later through the piped budget query.
            SendErrorResponse(wrapper, ZeroMqResponseEvent.GetFontPerformanceBudgetResponse, ex.Message);
        }
        finally
        {
            // Acknowledges the sender with true on success and failure alike, before the
            // deactivation has finished, so the acknowledgement means only that the request was
            // taken.
            Sender.Tell(true);
        }
    }
    
    private async Task HandleGetFontPerformanceBudgetRequest(ZeroMqMessageWrapper<ZeroMqGetFontPerformanceBudgetRequest> wrapper)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get font performance budget", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");

        Logger.Info("Received GET_FONT_PERFORMANCE_BUDGET request from {0}", 
            wrapper.Context.SenderId);

        try
        {
            // The parsed data is discarded; the call is kept for its validation, and any exception
            // it raises goes to the error reply below.
            _ = GetValidatedData<ZeroMqGetFontPerformanceBudgetRequest>(wrapper);
            // The budget is derived on each request from the current count of activated fonts
            // rather than from cached state.
            var availableFontFacesCount = await _fontBudgetDeactivationService.GetActivatedFontsCountAsync();
            var fontPerformanceBudget = _fontPerformanceService.Evaluate(availableFontFacesCount);
            // Same shape as the broadcast payload in HandleBudgetChangedEvent, so clients can read
            // a direct reply and a broadcast the same way.
            var response = new
            {
                FontFaceCount = fontPerformanceBudget.FontFaceCount,
                FontBudgets = fontPerformanceBudget.Budgets
            };

            // Goes to the wrapper's context, which for a piped deactivation reply is the original
            // requesting client.
            SendResponseToSender(wrapper.Context, ZeroMqResponseEvent.GetFontPerformanceBudgetResponse, response);

            Logger.Info("Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get font performance budget", DateTime.UtcNow, wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error processing GetFontPerformanceBudget request - {Reason}, CorrelationId: {CorrelationId}",
                "Get font performance budget", DateTime.UtcNow, ex.Message, wrapper.Context.CorrelationId ?? "N/A");
            
            SendErrorResponse(wrapper,
                ZeroMqResponseEvent.GetFontPerformanceBudgetResponse,
                ex.Message);
        }
    }

    private void HandleBudgetChangedEvent(FontPerformanceBudgetChangedEvent evt)
    {
        try
        {
            // Uses the budget carried by the event without recounting fonts, unlike the query
            // path.
            var payload = new
            {
                FontFaceCount = evt.Budget.FontFaceCount,
                FontBudgets = evt.Budget.Budgets
            };
            BroadcastEvent(ZeroMqBroadcastEvent.FontPerformanceBudgetChanged, payload);
            Logger.Info("[FontPerformanceBudgetChanged] Broadcasted font performance budget (faceCount={0})", payload.FontFaceCount);
        }
        catch (Exception ex)
        {
            // Failures are only logged, because the event has no requester to answer; catching
            // here also avoids an actor restart by its supervisor.
            Logger.Error(ex, "Failed to broadcast font performance budget change event");
        }
    }
}
