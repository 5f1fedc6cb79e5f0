/*
 * Asks to override a conflict decision. UserId, PsName and ActivationId are required at
 * construction, while StyleId may be omitted and then defaults to empty.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public class ZeroMqOverrideConflictDecisionRequest
{
    public required string UserId { get; init; }
    public required string PsName { get; init; }
    public string StyleId { get; init; } = string.Empty;
    public required string ActivationId { get; init; }
}
