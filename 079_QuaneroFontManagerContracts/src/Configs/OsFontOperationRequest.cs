/*
 * Request for OS-level registration that adds a required registration scope.
 */
namespace Quanero.FontManager.Contracts.Configs;

using Quanero.FontManager.Contracts.Enums;

public class OsFontOperationRequest : FontOperationRequest
{
    public required FontRegistrationScope Scope { get; init; }
}
