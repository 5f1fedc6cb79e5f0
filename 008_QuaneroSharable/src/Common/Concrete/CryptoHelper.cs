using System;
using System.Security.Cryptography;
using System.Text;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

/// <summary>
/// AES (CBC, PKCS7) with the key and IV of the "Crypto" configuration section, read as UTF-8
/// text. Encrypt returns Base64, which Decrypt takes back.
/// </summary>
public class CryptoHelper : ICryptoHelper
{
    private readonly byte[] key;
    private readonly byte[] iv;

    public CryptoHelper(string aesKey, string aesIv)
    {
        key = Encoding.UTF8.GetBytes(aesKey);
        iv = Encoding.UTF8.GetBytes(aesIv);
    }

    public string Encrypt(string data)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        var plain = Encoding.UTF8.GetBytes(data);
        return Convert.ToBase64String(aes.EncryptCbc(plain, iv));
    }

    public string Decrypt(string encryptedData)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        var cipher = Convert.FromBase64String(encryptedData);
        return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv));
    }
}
