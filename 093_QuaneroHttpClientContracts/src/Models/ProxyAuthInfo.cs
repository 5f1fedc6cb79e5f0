namespace Quanero.HttpClient.Contracts.Models;

using Enums;
using System.Net;

/// <summary>
/// Holds information about the proxy that needs authentication 
/// </summary>
public sealed class ProxyAuthInfo
{
    /// <summary>
    /// Proxy URL
    /// </summary>        
    public Uri? ProxyUrl { get; init; }

    /// <summary>
    /// Target URL which client tried to access                  
    /// </summary>        
    public Uri? TargetUrl { get; init; }

    /// <summary>
    /// Type of authentication required by proxy
    /// </summary>        
    public required ProxyAuthenticationType AuthenticationType { get; init; }

    /// <summary>
    /// For Http 407 Proxy authentication required status code is 407
    /// </summary>        
    public static HttpStatusCode StatusCode => HttpStatusCode.ProxyAuthenticationRequired;

    /// <summary>                
    /// Header value of what authentication schemes the proxy supports
    /// e.g., "Basic", "NTLM", "Negotiate", "Digest"
    /// </summary>        
    public string? ProxyAuthenticateHeader { get; init; }

    /// <summary>                
    /// When the auth request was created
    /// </summary>        
    public DateTime Timestamp { get; init; } = DateTime.UtcNow;
}
