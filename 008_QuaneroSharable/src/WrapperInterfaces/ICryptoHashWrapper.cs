/*
 * Hashes the file at a given path asynchronously, can be cancelled by token, and returns the hash
 * as a string.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.Sharable.WrapperInterfaces;

public interface ICryptoHashWrapper
{
    Task<string> ComputeHash(string filePath, CancellationToken token);
}
