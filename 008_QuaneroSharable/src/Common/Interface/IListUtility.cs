/*
 * Declares the chunking contract that ListUtility implements, so callers can depend on the
 * interface.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IListUtility
{
    IEnumerable<IEnumerable<T>> CreateChunks<T>(IEnumerable<T> list, int chunkSize);
}
