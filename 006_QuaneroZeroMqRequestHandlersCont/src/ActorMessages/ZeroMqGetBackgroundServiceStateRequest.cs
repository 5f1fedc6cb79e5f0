/*
 * Empty request for the background service state; it carries no fields.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetBackgroundServiceStateRequest;
