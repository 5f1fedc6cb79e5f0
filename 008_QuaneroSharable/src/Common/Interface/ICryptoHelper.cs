/*
 * Encrypt and Decrypt both take and return strings, so encrypted data is carried as text.
 */
namespace Quanero.Sharable.Common.Interface;

public interface ICryptoHelper
{
    string Encrypt(string data);
    string Decrypt(string encryptedData);
}
