/*
 * Request for a named key: name and length are required, while key type and vault are optional.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Configurations;

public class KeyRetrievalInput
{
    public required string KeyName { get; init; }
    public required int Length { get; init; }
    public KeyType KeyType { get; init; }
    /// <summary>
    /// Starts true when the caller leaves it unset.
    /// </summary>
    public bool UseIfExists { get; init; } = true;
    public VaultId VaultToUse { get; init; }
}
