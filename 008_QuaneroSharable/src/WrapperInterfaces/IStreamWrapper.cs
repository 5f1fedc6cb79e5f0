/*
 * Asynchronous stream-to-stream copies, both cancellable; the second also takes a read buffer size
 * in KB and a read timeout.
 */
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace Quanero.Sharable.WrapperInterfaces;

public interface IStreamWrapper
{
    Task CopyToAsync(Stream source, Stream dest, CancellationToken token);
    public Task CopyToLinkedCancellationAsync(Stream source, Stream destination, int readBufferSizeInKB, int readBufferTimeOut, CancellationToken cancellationToken);
}
