/*
 * Reports a routing failure with an error code and optional exception text, under the
 * "RoutingErrorOccurred" key.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRouter.Contracts.ActorMessages;

public record RoutingErrorOccurred(string Message, RouterErrorCode ErrorCode, string? ExceptionMessage = null) : ForwardMessageBase("RoutingErrorOccurred");
