/*
 * Provides hashing logic in which subclasses supply the algorithm. Files are streamed through a
 * fresh HashAlgorithm from CreateHashAlgorithm, while strings are UTF-8 encoded and passed to
 * HashData. Results come back as lowercase hex or Base64.
 */
using System.IO.Abstractions;
using System.Security.Cryptography;
using System.Text;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public abstract class BaseHashCalculator(IFileSystem fileSystem) : IHashCalculator
{
    public async Task<string> ComputeFileHash(string filePath, CancellationToken token)
    {
        // A new algorithm instance is made for each call and disposed afterwards, so separate
        // calls share no hashing state.
        using var hashAlgorithm = CreateHashAlgorithm();
        await using var stream = fileSystem.File.OpenRead(filePath);
        var hashBytes = await hashAlgorithm.ComputeHashAsync(stream, token);

        return Convert.ToHexStringLower(hashBytes);
    }

    public byte[] ComputeHashBytes(string input)
    {
        var bytes = Encoding.UTF8.GetBytes(input);
        return HashData(bytes);
    }

    public string ComputeHash(string input) => Convert.ToHexStringLower(ComputeHashBytes(input));

    public string ComputeHashBase64(string input) => Convert.ToBase64String(ComputeHashBytes(input));

    protected abstract HashAlgorithm CreateHashAlgorithm();
    protected abstract byte[] HashData(byte[] input);
}
