/*
 * Exception with a message that wraps an inner exception; the constructor takes the inner
 * exception first.
 */
namespace Quanero.Shareable.Contracts.Errors;

public class RegistryOperationException(Exception ex, string message)
    : Exception(message, ex);
