/*
 * Declares creating a hash calculator for a HashAlgorithm value; the alias Md5 passes the same
 * value as MD5.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IHashCalculatorFactory
{
    IHashCalculator Create(HashAlgorithm hashAlgo);
}
