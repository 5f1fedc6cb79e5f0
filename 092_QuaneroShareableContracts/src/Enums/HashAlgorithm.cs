namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Selects the calculator built by IHashCalculatorFactory.Create; the zero value is MD5.
/// </summary>
public enum HashAlgorithm
{
    MD5,
    SHA256,

    // Other spellings used by callers; same values as above.
    Md5 = MD5,
    Sha256 = SHA256,
}
