namespace Quanero.Shareable.Contracts.Models;

/// <summary>
/// Username and password for an authenticating proxy.
/// </summary>
public sealed record ProxyCredentials(string Username, string Password)
{
    /// <summary>
    /// Returns null unless both username and password are present.
    /// </summary>
    public static ProxyCredentials? Create(string? username, string? password)
    {
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
        {
            return null;
        }

        return new ProxyCredentials(username, password);
    }
}
