/*
 * Copies one stream into another, either in a single call or in a chunked loop that puts a
 * separate time limit on each read.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class StreamWrapper : IStreamWrapper {
  public Task CopyToAsync(Stream source, Stream dest, CancellationToken token) {
    return source.CopyToAsync(dest, token);
  }

  /// <summary>
  /// Reads into a buffer of readBufferSizeInKB × 1024 bytes, so 64 gives 65536 bytes. Each read
  /// gets a new token linked to the caller's, cancelled after readBufferTimeOut seconds, so a
  /// stalled read ends the copy with a cancellation exception. Writes use only the caller's token.
  /// The loop stops when a read returns 0, and the method returns the total bytes copied.
  /// </summary>
  public async Task<long> CopyToLinkedCancellationAsync(Stream source, Stream destination, int readBufferSizeInKB, int readBufferTimeOut, CancellationToken cancellationToken) {
    byte[] buffer = new byte[readBufferSizeInKB * 1024]; //set buffer in KB
    int bytesRead = 0;
    long totalBytesRead = 0;
    do {
      using (var readCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken)) {
        readCts.CancelAfter(TimeSpan.FromSeconds(readBufferTimeOut));
        bytesRead = await source.ReadAsync(buffer, readCts.Token).ConfigureAwait(false);
        if (bytesRead > 0) {
          await destination.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken).ConfigureAwait(false);
          totalBytesRead += bytesRead;
        }
      }
    } while (bytesRead > 0);
    return totalBytesRead;
  }
} 
