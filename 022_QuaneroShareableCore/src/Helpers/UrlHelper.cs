/*
 * Converts strings or bytes to and from the URL-safe Base64 alphabet without padding, mapping +
 * and / to - and _, and restores padding before decoding.
 */
using System;
using System.Text;

namespace Quanero.Shareable.Core.Helpers;

public static class UrlHelper
{
    public static string Base64UrlEncodeBytes(byte[] input)
    {
        // Padding is trimmed after standard encoding; e.g. three bytes give four characters, one
        // byte gives "xx==" trimmed to two.
        return Convert.ToBase64String(input)
            .TrimEnd('=')
            .Replace('+', '-')
            .Replace('/', '_');
    }

    public static string Base64UrlEncode(string input)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(input))
            .TrimEnd('=')
            .Replace('+', '-')
            .Replace('/', '_');
    }

    public static string Base64UrlDecode(string input)
    {
        var output = input.Replace('-', '+').Replace('_', '/');
        // Unpadded input from whole bytes has length mod 4 of 0, 2 or 3; a remainder of 1 is
        // rejected below.
        var remainder = output.Length % 4;
        switch (remainder)
        {
            case 2:
                // For length % 4 == 2 => add "=="
                output += "==";
                break;
            case 3:
                // For length % 4 == 3 => add "="
                output += "=";
                break;
            default:
                if (remainder != 0)
                {
                    throw new FormatException("Invalid Base64 URL string");
                }
                break;
            // If remainder == 0, do nothing
        }
        // The bytes are read as UTF-8, so this reverses Base64UrlEncode; binary from
        // Base64UrlEncodeBytes that is not valid UTF-8 comes back with replacement characters.
        var bytes = Convert.FromBase64String(output);
        return Encoding.UTF8.GetString(bytes);
    }
}
