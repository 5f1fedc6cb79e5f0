/*
 * Exception that keeps a directory path alongside its message and optional inner exception.
 */
namespace Quanero.Shareable.Contracts.Exceptions;

public class DirectoryCreationException(
    string directoryPath,
    string message,
    Exception? innerException) : Exception(message, innerException)
{
    public string DirectoryPath { get; } = directoryPath;
}
