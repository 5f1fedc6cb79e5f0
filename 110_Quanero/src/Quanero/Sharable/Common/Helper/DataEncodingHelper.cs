using System;
using System.Security.Cryptography;
using System.Text;

namespace Quanero.Sharable.Common.Helper;

/// <summary>
/// Base64 (UTF-8) and MD5 hex encodings of text.
/// </summary>
public static class DataEncodingHelper
{
    public static string EncodeToBase64(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }

    public static string DecodeFromBase64(string base64Text)
    {
        return Encoding.UTF8.GetString(Convert.FromBase64String(base64Text));
    }

    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 text.
    /// </summary>
    public static string ComputeMD5Hash(string text)
    {
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
}
