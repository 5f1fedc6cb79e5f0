using Akka.Actor;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.FontBudgetManagement.Contracts.ActorMessages;

public record InitializeFontBudgetManagementRequest();

public record InitializeFontBudgetManagementResponse(bool Success);

/// <summary>
/// Published after a successful local scan with the recalculated budget.
/// </summary>
public record FontPerformanceBudgetChangedEvent(FontPerformanceBudgetResponse Budget) : ForwardMessageBase(nameof(FontPerformanceBudgetChangedEvent));

/// <summary>
/// Uses the event's type name as topic, the same name FontPerformanceBudgetChangedEvent is
/// forwarded under.
/// </summary>
public sealed record SubscribeToFontPerformanceBudgetChangedEvent(IActorRef Subscriber) : SubscribeMessage(nameof(FontPerformanceBudgetChangedEvent), Subscriber);

/// <summary>
/// Has to use the same topic name as the subscribe message to remove that subscription.
/// </summary>
public sealed record UnsubscribeFromFontPerformanceBudgetChangedEvent(IActorRef Subscriber) : UnSubscribeMessage(nameof(FontPerformanceBudgetChangedEvent), Subscriber);
