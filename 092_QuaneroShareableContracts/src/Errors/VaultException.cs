using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Errors;

    /// <summary>
    /// Represents an error that occurs during vault operations.
    /// </summary>
    /// <param name="vaultId">The ID of the vault on which the error occurred.</param>
    /// <param name="message">The error message that describes the reason for the exception.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    public class VaultException(VaultId vaultId, string message, Exception? inner = null) : Exception(message, inner)
    {
        /// <summary>
        /// Kept on the exception so handlers can tell which vault the failure came from.
        /// </summary>
        public VaultId VaultId { get; } = vaultId;
        /// <summary>
        /// Holds the same object as InnerException, since both come from the inner argument.
        /// </summary>
        public Exception? InnerVaultException { get; } = inner;
    }

    /// <summary>
    /// Exception thrown when a vault (secure storage) operation is attempted on a platform
    /// or environment that does not support the requested vault backend.
    /// </summary>
    /// <param name="vaultId">The ID of the vault on which the error occurred.</param>
    /// <param name="message">The error message that describes the reason for the exception.</param>
    public class VaultNotSupportedException(VaultId vaultId, string message)
        : VaultException(vaultId, message, null);
