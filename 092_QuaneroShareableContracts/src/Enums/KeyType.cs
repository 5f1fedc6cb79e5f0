namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Selects the text form of key bytes: Base64 or hexadecimal.
/// </summary>
public enum KeyType
{
    Base64,
    Hex,

    // Other spellings used by callers: a secure random key is kept as Base64, a Guid-like id
    // (used as a folder name) as Hex.
    SecureRandom = Base64,
    Guid = Hex,
}
