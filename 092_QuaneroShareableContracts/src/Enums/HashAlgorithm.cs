namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Selects the calculator built by IHashCalculatorFactory.Create; the zero value is MD5.
/// </summary>
public enum HashAlgorithm
{
    MD5,
    SHA256
}
