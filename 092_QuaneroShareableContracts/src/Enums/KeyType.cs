namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Selects the text form of key bytes: Base64 or hexadecimal.
/// </summary>
public enum KeyType
{
    Base64,
    Hex
}
