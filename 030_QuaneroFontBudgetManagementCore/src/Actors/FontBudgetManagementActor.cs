/*
 * Recalculates and broadcasts font performance budgets inside an Akka actor, and runs font
 * deactivation on request. On initialize, the actor subscribes itself to scan status changes from
 * the installed-fonts supervisor; on destroy, it unsubscribes. In between, each completed scan
 * leads to a fresh count of activated faces, an evaluation by the performance service, and a
 * FontPerformanceBudgetChangedEvent sent to a child pub/sub actor. Subscribe and unsubscribe
 * messages go to that child by Forward, which keeps the original sender on the message.
 * Deactivation requests are handed to the deactivation service, and its response goes back to the
 * sender.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontBudgetManagement.Contracts.ActorMessages;
using Quanero.FontBudgetManagement.Contracts.Helpers;
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.Enums;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.SystemMetrics.Contracts;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.FontBudgetManagement.Core.Actors;

public class FontBudgetManagementActor : QuaneroSupervisorReceiveActor
{
    private readonly IFontPerformanceService _fontPerformanceService;
    private readonly IFontBudgetDeactivationService _fontBudgetDeactivationService;
    private readonly IActorRef _pubSubActor;
    private readonly IActorRef _installedFontsSupervisor;

    public FontBudgetManagementActor(IActionActorWrapper actionActorWrapper,
        IActorRef installedFontsSupervisor,
        IFontPerformanceService fontPerformanceService,
        IFontBudgetDeactivationService fontBudgetDeactivationService) : base(actionActorWrapper)
    {
        _installedFontsSupervisor = installedFontsSupervisor;
        _fontPerformanceService = fontPerformanceService;
        _fontBudgetDeactivationService = fontBudgetDeactivationService;
        // The pub/sub child is created in the constructor, before any handler is registered, so
        // forwarded subscriptions and budget events always have a target.
        _pubSubActor = CreateActor(Context, actionActorWrapper.CreateProps<PubSubActor>(Context.System), nameof(PubSubActor));

        Receive<InitializeFontBudgetManagementRequest>(HandleInitialize);
        Receive<DestroyFontBudgetManagementRequest>(HandleDestroy);
        // ReceiveAsync in Akka.NET suspends the mailbox until the task finishes, so scan
        // recalculations and deactivation requests run one at a time.
        ReceiveAsync<LocalFontsScanStatusChanged>(HandleLocalFontsScanStatusChanged);
        ReceiveAsync<DeactivateFontsToImproveFontPerformance>(HandleDeactivateFontsToImproveFontPerformance);
        // Budget subscribers (the ZeroMQ budget handler) are kept by the pub/sub actor.
        Receive<SubscribeMessage>(msg => _pubSubActor.Forward(msg));
        Receive<UnSubscribeMessage>(msg => _pubSubActor.Forward(msg));
    }

    private void HandleInitialize(InitializeFontBudgetManagementRequest r)
    {
        // Self is passed explicitly as the subscriber, and the success reply is sent at once
        // without waiting for the supervisor to confirm the subscription.
        _installedFontsSupervisor.Tell(new SubscribeToLocalFontScanStatusChanged(Self));
        
        Sender.Tell(new InitializeFontBudgetManagementResponse(true));
        Logger.Info("FontBudgetManagementActor initialized successfully");
    }

    private void HandleDestroy(DestroyFontBudgetManagementRequest r)
    {
        _installedFontsSupervisor.Tell(new UnsubscribeFromLocalFontScanStatusChanged(Self));
        
        Sender.Tell(new DestroyFontBudgetManagementResponse(true));
        Logger.Info("FontBudgetManagementActor destroyed successfully");
    }

    private async Task HandleLocalFontsScanStatusChanged(LocalFontsScanStatusChanged msg)
    {
        try
        {
            // Scans that are still running or ended in any other status leave the last published
            // budget in place.
            if (msg.Result.Status != LocalFontsScanStatus.Completed)
                return;
         
            Logger.Info("Recalculating Font Budget On Local Fonts Changed");

            // A failed count throws, so the catch below publishes no budget for this scan.
            var activatedFontFacesCount = await _fontBudgetDeactivationService.GetActivatedFontsCountAsync();
            var performanceResponse = _fontPerformanceService.Evaluate(activatedFontFacesCount);
            _pubSubActor.Tell(new FontPerformanceBudgetChangedEvent(performanceResponse));
        }
        catch (Exception exception)
        {
            Logger.Error(exception, "Failed to calculate font performance budget");
        }
    }

    private async Task HandleDeactivateFontsToImproveFontPerformance(DeactivateFontsToImproveFontPerformance msg)
    {
        Logger.Info("Received Request To Deactivate fonts to improve font performance");
        
        var request = new DeactivateUnusedFontsRequest()
        {
            Mode = msg.Mode
        };
        
        var response = await _fontBudgetDeactivationService.DeactivateUnusedFontsAsync(request);
        Logger.Info("FontPerformance Improved Output Success: {Success} DeactivatedFonts: {Count}", response.Success, response.DeactivatedRecordsCount);
        
        // The reply is the service's own response object, so a failed run reaches the requester as
        // Success false with its Exception attached.
        Sender.Tell(response);
   }
}
