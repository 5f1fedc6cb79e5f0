/*
 * Proxy authentication schemes; Unknown is the zero and default value.
 */
namespace Quanero.HttpClient.Contracts.Enums;

public enum ProxyAuthenticationType
{
    Unknown,
    Basic,
    Ntlm,
    Negotiate,
    Digest
}
