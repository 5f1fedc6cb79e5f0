/*
 * Declares the font status event, carrying modified and deleted activation records, and subscribe
 * and unsubscribe requests whose base constructors receive the same nameof(FontStatusChanged)
 * string as the event.
 */
using System.Collections.Generic;
using Akka.Actor;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// A message indicating the status of a font has changed
/// </summary>
public record FontStatusChanged(
	IReadOnlyList<FontActivationRecord> Modified,
	IReadOnlyList<FontActivationRecord> Deleted
) : ForwardMessageBase(nameof(FontStatusChanged));
	
public record SubscribeToFontStatusChanged(IActorRef Subscriber) : SubscribeMessage(nameof(FontStatusChanged), Subscriber);

public record UnsubscribeFromFontStatusChanged(IActorRef Subscriber) : UnSubscribeMessage(nameof(FontStatusChanged), Subscriber);
