/*
 * Declares hashing a file asynchronously with cancellation, and hashing a string as text, as raw
 * bytes or as Base64. The algorithm is chosen through IHashCalculatorFactory.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IHashCalculator
{
    Task<string> ComputeFileHash(string filePath, CancellationToken token);
    string ComputeHash(string input);
    byte[] ComputeHashBytes(string input);
    string ComputeHashBase64(string input);
}
