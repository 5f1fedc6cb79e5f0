/*
 * Defines the font registration stream status event and its subscribe and unsubscribe requests;
 * all three pass nameof(FontsRegistrationStreamStatusChanged) to their base, so renaming the
 * record keeps them aligned.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Sync.Contracts.Enums;

namespace Quanero.Sync.Contracts.ActorMessages;

public record FontsRegistrationStreamStatusChanged(FontRegistrationStreamStatus Status) : ForwardMessageBase(
	nameof(FontsRegistrationStreamStatusChanged));

public record SubscribeToFontRegistrationStreamStatusChangeEvent(IActorRef Subscriber) : SubscribeMessage(
	nameof(FontsRegistrationStreamStatusChanged), Subscriber);

public record UnsubscribeFromFontRegistrationStreamStatusChangeEvent(IActorRef Subscriber) : UnSubscribeMessage(
	nameof(FontsRegistrationStreamStatusChanged), Subscriber);
