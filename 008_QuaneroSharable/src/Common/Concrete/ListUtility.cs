/*
 * Splits a sequence into consecutive chunks of at most chunkSize items, each a deferred Skip/Take
 * query over the source.
 */
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

public class ListUtility : IListUtility
{
    public IEnumerable<IEnumerable<T>> CreateChunks<T>(IEnumerable<T> list, int chunkSize)
    {
        if (chunkSize <= 0)
        {
            throw new ArgumentException("Chunk size should be greater than zero.", nameof(chunkSize));
        }
        IList<IEnumerable<T>> chunks = new List<IEnumerable<T>>();
        // Five items with chunkSize 2 start chunks at 0, 2 and 4, giving sizes 2, 2 and 1; an
        // empty source gives no chunks.
        for (int i = 0; i < list.Count(); i += chunkSize)
        {
            var chunk = list.Skip(i).Take(chunkSize);
            chunks.Add(chunk);
        }

        return chunks;
    }
}
