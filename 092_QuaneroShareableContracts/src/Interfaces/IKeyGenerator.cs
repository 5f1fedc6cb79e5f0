/*
 * Declares random key generation as bytes, Base64 or hex, sized in bytes, plus alphanumeric
 * strings.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IKeyGenerator
{
    byte[] GenerateKey(int lengthInBytes);
    string GenerateKeyBase64(int lengthInBytes);
    string GenerateKeyHex(int lengthInBytes);
    string GenerateAlphanumericString(int length);
}
