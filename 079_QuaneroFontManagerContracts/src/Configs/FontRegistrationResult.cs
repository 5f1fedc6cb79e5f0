/*
 * Adds the activation path, which is required, and an optional registration handle that stays
 * empty unless it is set.
 */
namespace Quanero.FontManager.Contracts.Configs;

using Quanero.FontManager.Contracts.Enums;

public class FontRegistrationResult : FontOperationResult
{
    public required string ActivationPath { get; init; }
    public string RegistrationHandle { get; init; } = string.Empty;
}
