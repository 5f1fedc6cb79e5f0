/*
 * Declares storing, reading and deleting a password addressed by package, service and key name. A
 * read may return null.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface ISecureKeyStoreWrapper
{
    void SetPassword(string package, string service, string keyName, string password);
    string? GetPassword(string package, string service, string keyName);
    void DeletePassword(string package, string service, string keyName);
}
