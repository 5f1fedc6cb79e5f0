/*
 * Empty request to refresh user info; it holds no fields.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqRefreshUserInfoRequest;
