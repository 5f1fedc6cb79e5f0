/*
 * Declares stream copies. The second copy also takes a read buffer size in kilobytes and a read
 * timeout, and returns a long.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.Shareable.Contracts.Interfaces;
public interface IStreamWrapper
{
    Task CopyToAsync(Stream source, Stream dest, CancellationToken token);
    Task<long> CopyToLinkedCancellationAsync(Stream source, Stream destination, int readBufferSizeInKB, int readBufferTimeOut, CancellationToken cancellationToken);
}
