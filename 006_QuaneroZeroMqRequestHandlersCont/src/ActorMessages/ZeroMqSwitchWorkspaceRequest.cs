/*
 * Requests a workspace switch, giving only the user id it carries.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqSwitchWorkspaceRequest(
    string UserId);
