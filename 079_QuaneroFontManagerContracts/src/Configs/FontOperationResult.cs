/*
 * Outcome of one font operation: the echoed request id, a string error code and message, and the
 * resulting scope and activation state, all required at creation.
 */
namespace Quanero.FontManager.Contracts.Configs;

using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Enums;

public class FontOperationResult
{
    public required string RequestId { get; init; }
    public required string ErrorCode { get; init; }
    public required string ErrorMessage { get; init; }
    public required FontRegistrationScope ActivationScope { get; init; }
    public required FontActivationState ActivationState { get; init; }
}
