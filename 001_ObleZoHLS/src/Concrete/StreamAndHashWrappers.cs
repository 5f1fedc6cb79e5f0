using System.IO.Abstractions;
using System.Security.Cryptography;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.WrapperInterfaces;

namespace Quanero.Sharable.WrapperImplementations
{
    /// <summary>
    /// The older interfaces' stream copy and JSON text are the shared wrappers' (007); only the
    /// linked copy's byte count is not handed on.
    /// </summary>
    public class StreamWrapper : Quanero.Shareable.Wrappers.StreamWrapper, IStreamWrapper
    {
        Task IStreamWrapper.CopyToLinkedCancellationAsync(Stream source, Stream destination, int readBufferSizeInKB, int readBufferTimeOut, CancellationToken cancellationToken) =>
            CopyToLinkedCancellationAsync(source, destination, readBufferSizeInKB, readBufferTimeOut, cancellationToken);
    }

    public class JsonParser : Quanero.Shareable.Wrappers.JsonParser, Quanero.Sharable.Common.Interface.IJsonParser
    {
    }

    /// <summary>
    /// File hashes as lower-case hex, the form the server gives a font's MD5 in.
    /// </summary>
    public class CryptoHashWrapperFactory : ICryptoHashWrapperFactory
    {
        private readonly IFileSystem fileSystem;

        public CryptoHashWrapperFactory(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        public ICryptoHashWrapper Create(HASH_ALGO hashAlgo) => hashAlgo switch
        {
            HASH_ALGO.MD5 => new FileHashWrapper(fileSystem, MD5.Create),
            _ => throw new NotImplementedException($"{hashAlgo} Not implemented")
        };

        private sealed class FileHashWrapper(IFileSystem fileSystem, Func<HashAlgorithm> createAlgorithm) : ICryptoHashWrapper
        {
            public async Task<string> ComputeHash(string filePath, CancellationToken token)
            {
                using var algorithm = createAlgorithm();
                await using var stream = fileSystem.File.OpenRead(filePath);
                return Convert.ToHexStringLower(await algorithm.ComputeHashAsync(stream, token));
            }
        }
    }
}
