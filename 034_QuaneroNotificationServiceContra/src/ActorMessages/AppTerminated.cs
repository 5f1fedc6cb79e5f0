using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.NotificationService.Contracts.ActorMessages;

/// <summary>
/// Message sent when an application has terminated.
/// </summary>
/// <param name="Id">Unique Id of the app.</param>
/// <param name="BundleId">Bundle identifier of the app.</param>
/// <param name="AppName">Name of the app.</param>
public record AppTerminated(string Id, string BundleId, string AppName) : ForwardMessageBase("AppTerminated");
