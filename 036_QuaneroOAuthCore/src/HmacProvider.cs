/*
 * Signs messages with HMAC-SHA256 and checks the signatures. The hash is always taken over the
 * UTF-8 bytes of the message and returned as Base64 text. The string-secret overload uses the
 * secret's UTF-8 bytes as the key. VerifyHash recomputes the signature through that overload and
 * compares the two Base64 strings as bytes.
 */
using System.Security.Cryptography;
using System.Text;
using Quanero.OAuth.Contracts.Interfaces;

namespace Quanero.OAuth.Core;

public sealed class HmacProvider : IHmacProvider
{
    public string ComputeHash(string message, string secret)
    {
        using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret));
        return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message)));
    }

    public bool VerifyHash(string message, string secret, string signature)
    {
        // A null or empty signature returns false before any hashing is done.
        if (string.IsNullOrEmpty(signature))
        {
            return false;
        }

        var computed = ComputeHash(message, secret);
        var computedBytes = Encoding.UTF8.GetBytes(computed);
        var signatureBytes = Encoding.UTF8.GetBytes(signature);

        // The length check keeps FixedTimeEquals from seeing unequal lengths: a SHA-256 HMAC is 32
        // bytes, which is always 44 Base64 characters, so any shorter or longer signature fails
        // here.
        return computedBytes.Length == signatureBytes.Length && CryptographicOperations.FixedTimeEquals(computedBytes, signatureBytes);
    }
    
    /// <summary>
    /// Computes an HMAC-SHA256 signature over a message using a secret key.
    /// </summary>
    /// <param name="message">The message to sign.</param>
    /// <param name="secretKey">The HMAC secret key bytes.</param>
    /// <returns>Base64-encoded signature.</returns>
    public static string ComputeHash(string message, byte[] secretKey)
    {
        using var hmac = new HMACSHA256(secretKey);
        byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(message));
        return Convert.ToBase64String(hash);
    }
}
