/*
 * Stores, reads and removes secrets through the KeySharp Keyring, keyed by package, service and
 * key name. Reads turn a KeyringException into a logged warning and null, while writes and deletes
 * let exceptions reach the caller.
 */
using KeySharp;

using Microsoft.Extensions.Logging;

using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class SecureKeyStoreWrapper : ISecureKeyStoreWrapper {
  private readonly ILogger<SecureKeyStoreWrapper> _logger;

  public SecureKeyStoreWrapper(ILogger<SecureKeyStoreWrapper> logger) {
    _logger = logger;
  }

  public void DeletePassword(string package, string service, string keyName) {
    // Blanks the secret first, so if the delete then fails the entry no longer holds the old
    // value.
    Keyring.SetPassword(package, service, keyName, string.Empty);
    Keyring.DeletePassword(package, service, keyName);
  }

  public string? GetPassword(string package, string service, string keyName) {
    try {
      return Keyring.GetPassword(package, service, keyName);
    } catch (KeyringException ke) {
      _logger.LogWarning(ke, "Error {ErrorType} while finding {Package}, {Service}, {KeyName}", ke.Type, package, service, keyName);
      return null;
    }
  }

  public void SetPassword(string package, string service, string keyName, string password) {
    Keyring.SetPassword(package, service, keyName, password);
  }
}
