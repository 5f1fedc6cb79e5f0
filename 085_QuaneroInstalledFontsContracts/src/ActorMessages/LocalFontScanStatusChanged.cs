using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.InstalledFonts.Contracts.ActorMessages;

/// <summary>
///     Message sent when local font scan status changes.
/// </summary>
/// <param name="Result">Scan result.</param>
/// <remarks>
///     Ack: Not require an ack.
/// </remarks>
public record LocalFontsScanStatusChanged(LocalFontsScanResult Result) : ForwardMessageBase(nameof(LocalFontsScanStatusChanged));

/// <summary>
///     Message to subscribe to local font scan status changes.
/// </summary>
/// <param name="Subscriber">Subscriber's ActorRef</param>
/// <remarks>
///     Return expected:  <see cref="LocalFontsScanStatusChanged"/>  message.
/// </remarks>
public sealed record SubscribeToLocalFontScanStatusChanged(IActorRef Subscriber) : SubscribeMessage(nameof(LocalFontsScanStatusChanged), Subscriber);

/// <summary>
///     Message to unsubscribe from local font scan status changes.
/// </summary>
/// <param name="Subscriber">Subscriber's ActorRef</param>
/// <remarks>
///     Ack: Not require an ack.
/// </remarks>
public sealed record UnsubscribeFromLocalFontScanStatusChanged(IActorRef Subscriber) : UnSubscribeMessage(nameof(LocalFontsScanStatusChanged), Subscriber);
