/*
 * Registry request that adds the required registry scope and the key name for the font entry.
 */
namespace Quanero.FontManager.Contracts.Configs;

using Quanero.FontManager.Contracts.Enums;

public class RegistryFontRequest : FontOperationRequest
{
    public required FontRegistryScope Registry { get; init; }
    public required string RegistryKey { get; init; }
}
