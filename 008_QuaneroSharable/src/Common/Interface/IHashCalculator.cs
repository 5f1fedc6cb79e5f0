/*
 * Hashes one string input and returns the result as a string.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IHashCalculator
{
    public string ComputeHash(string input);
}
