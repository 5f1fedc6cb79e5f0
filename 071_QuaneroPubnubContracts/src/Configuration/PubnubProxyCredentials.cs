/*
 * Holds a proxy username, password and URL, each defaulting to an empty string.
 */
namespace Quanero.Pubnub.Contracts.Configuration;

public class PubnubProxyCredentials
{
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
}
