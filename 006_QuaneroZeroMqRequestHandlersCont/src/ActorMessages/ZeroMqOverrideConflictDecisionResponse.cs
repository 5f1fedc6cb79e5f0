/*
 * Reply to a decision override; Message must always be set, and ActivationId is empty when
 * omitted.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class ZeroMqOverrideConflictDecisionResponse
{
    public bool Success { get; init; }
    public required string Message { get; init; }
    public string ActivationId { get; init; } = string.Empty;
}
