namespace Quanero.Sharable.Common.Concrete;

/// <summary>
/// Proxy address and its sign-in, as stored in the proxy credentials file.
/// </summary>
public class ProxyCredentials
{
    public string Url { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
}
