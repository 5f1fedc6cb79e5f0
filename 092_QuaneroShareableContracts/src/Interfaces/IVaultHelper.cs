/*
 * Declares looking up the VaultDefinition for a VaultId; aliases such as Default resolve like
 * PelleMexSecureUser.
 */
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Interfaces;
public interface IVaultHelper
{
    VaultDefinition GetDefinition(VaultId vaultId);
}
