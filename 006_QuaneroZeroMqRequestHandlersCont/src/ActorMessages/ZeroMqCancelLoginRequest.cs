/*
 * Empty request to cancel a login; the type alone carries the meaning.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqCancelLoginRequest;
