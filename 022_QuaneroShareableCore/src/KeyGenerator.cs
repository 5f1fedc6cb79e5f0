/*
 * Produces random values from RandomNumberGenerator as raw bytes, Base64 text, hex text or
 * alphanumeric strings. Every form draws its bytes through GenerateKey, so that method's length
 * check applies to all of them.
 */
using Quanero.Shareable.Contracts.Interfaces;
using System.Security.Cryptography;

namespace Quanero.Shareable.Core;

public class KeyGenerator : IKeyGenerator
{
    public byte[] GenerateKey(int lengthInBytes)
    {
        if (lengthInBytes <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(lengthInBytes), "Length in bytes must be greater than 0");
        }

        var key = new byte[lengthInBytes];
        RandomNumberGenerator.Fill(key);
        return key;
    }

    public string GenerateKeyBase64(int lengthInBytes)
    {
        var key = GenerateKey(lengthInBytes);
        return Convert.ToBase64String(key);
    }

    public string GenerateKeyHex(int lengthInBytes)
    {
        var key = GenerateKey(lengthInBytes);
        // Hex text uses two characters per byte, so 12 bytes give 24 characters.
        return Convert.ToHexString(key);
    }

    public string GenerateAlphanumericString(int length)
    {
        if (length <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(length), "Length must be greater than 0");
        }

        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        var result = new char[length];
        var filled = 0;

        // Generate random bytes and filter invalid ones, byte goes from 0 to 255 (8 bits).
        // A modulo operation alone would make some characters more likely than others,
        // so we reject the bytes that would cause the bias.
        while (filled < length)
        {
            // The outer loop draws another 256-byte batch only when rejected bytes leave the
            // result short. About 97% of bytes are kept, so one batch usually suffices.
            var randomBytes = GenerateKey(256);

            foreach (var randomByte in randomBytes)
            {
                if (filled >= length)
                {
                    break;
                }

                // 248 is 4 × 62, the largest multiple of the 62-character alphabet that fits in a
                // byte. Values 0–247 map evenly by modulo, each character exactly 4 times, and
                // 248–255 are discarded.
                if (randomByte >= 248)
                {
                    continue;
                }

                result[filled++] = chars[randomByte % chars.Length];
            }
        }

        return new string(result);
    }
}
