namespace Quanero.Sharable.Common.DataModal.Configurations.Crypto;

/// <summary>
/// "Crypto" section: AES key and IV handed to the crypto helper.
/// </summary>
public class CryptoConfigOptions
{
    public string AesKey { get; set; }
    public string AesIv { get; set; }
}
