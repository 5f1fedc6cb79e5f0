namespace Quanero.Shareable.Contracts.Interfaces;

/// <summary>
/// Minimal secure record storing only username and unique identifier of a User or Domain User.
/// Password is NOT stored directly. Instead, it is securely obtained at runtime via the injected IPasswordStore.
/// This design is safe for local storage (e.g., MSAL token cache).
/// </summary>
public sealed record OsUserInfo(string UserName, string Id);
