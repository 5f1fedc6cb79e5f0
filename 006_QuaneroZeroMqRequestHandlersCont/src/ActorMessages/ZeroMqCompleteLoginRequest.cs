/*
 * Completes a login with a code and state; the error code and description are nullable and may be
 * absent.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqCompleteLoginRequest(string Code, string State, string? ErrorCode, string? ErrorDescription);
