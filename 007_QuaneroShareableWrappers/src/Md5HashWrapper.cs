/*
 * Supplies MD5 to the shared hash calculator. File streams get a fresh MD5 instance, and byte
 * arrays use the static one-shot MD5.HashData.
 */
using System.IO.Abstractions;
using System.Security.Cryptography;

namespace Quanero.Shareable.Wrappers;

public class MD5HashWrapper(IFileSystem fileSystem) : BaseHashCalculator(fileSystem)
{
    protected override HashAlgorithm CreateHashAlgorithm()
        => MD5.Create();

    protected override byte[] HashData(byte[] input) => MD5.HashData(input);
}
