using System.IO.Abstractions;
using System.Security.Cryptography;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.WrapperInterfaces;

namespace Quanero.Sharable.WrapperImplementations
{
    /// <summary>
    /// Stream copies for the downloader. In the linked copy each read gets its own timeout (in
    /// seconds) linked to the caller's token, so a stalled download throws
    /// OperationCanceledException instead of hanging; writes use only the caller's token.
    /// </summary>
    public class StreamWrapper : IStreamWrapper
    {
        public Task CopyToAsync(Stream source, Stream dest, CancellationToken token) => source.CopyToAsync(dest, token);

        public async Task CopyToLinkedCancellationAsync(Stream source, Stream destination, int readBufferSizeInKB, int readBufferTimeOut, CancellationToken cancellationToken)
        {
            var buffer = new byte[readBufferSizeInKB * 1024];
            int bytesRead;
            do
            {
                using var readCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                readCts.CancelAfter(TimeSpan.FromSeconds(readBufferTimeOut));
                bytesRead = await source.ReadAsync(buffer, readCts.Token).ConfigureAwait(false);
                if (bytesRead > 0)
                {
                    await destination.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken).ConfigureAwait(false);
                }
            } while (bytesRead > 0);
        }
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
