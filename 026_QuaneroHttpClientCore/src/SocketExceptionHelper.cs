using System.Net.Sockets;

namespace Quanero.HttpClient.Core;

/// <summary>
/// Helper class for socket exception handling.
/// </summary>
public static class SocketExceptionHelper
{
    /// <summary>
    /// Determines if a socket exception should trigger a retry based on the specific socket error code.
    /// </summary>
    /// <param name="ex">The socket exception to evaluate.</param>
    /// <returns>True if the exception should trigger a retry based on specific socket error codes.</returns>
    public static bool ShouldRetrySocket(SocketException ex)
    {
        // Only these three codes are retried. Every other code, such as TimedOut or
        // ConnectionRefused, returns false and is not retried.
        return ex.SocketErrorCode switch
        {
            // Connection-related errors that should be retried
            SocketError.ConnectionAborted => true,      // Software caused connection abort (10053)
            SocketError.ConnectionReset => true,        // Connection reset by peer
            SocketError.NotConnected => true,           // Socket not connected
            
            // These should NOT be retried
            _ => false
        };
    }
}
