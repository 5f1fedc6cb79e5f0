/*
 * Request for font metadata by MD5 values, tagged user by default, and a reply that indexes the
 * returned array lazily, building each index only on first use.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontStorage.Contracts.ActorMessages;

public class FetchFontMetaDataByMdFives(string[] md5s, string tag = "user") : ITaggedMessage
{
    public string[] Md5s { get; } = md5s;
    public string Tag { get; } = tag;
}

public class FetchFontMetaDataByMdFivesResponse
{
    private readonly Lazy<IDictionary<string, FontMetaData>> _fontMetaDataByMd5Five;
    private readonly Lazy<ILookup<string, FontMetaData>> _allByMd5;
    public FetchFontMetaDataByMdFivesResponse(FontMetaData[] fontMetaDatas, Exception? exception = null)
    {
        // Keeps the first record per MD5, so two records for one hash collapse to a single
        // dictionary entry.
        _fontMetaDataByMd5Five = new Lazy<IDictionary<string, FontMetaData>>(() =>
            fontMetaDatas
                .GroupBy(f => f.FontMd5)
                .ToDictionary(g => g.Key, g => g.First())
        );

        // Unlike the dictionary, the lookup keeps every record sharing an MD5.
        _allByMd5 = new Lazy<ILookup<string, FontMetaData>>(() =>
            fontMetaDatas.ToLookup(f => f.FontMd5)
        );
        
        AllMetadata = fontMetaDatas;
        Exception = exception;
    }
    public FontMetaData[] AllMetadata { get; }
    public IDictionary<string, FontMetaData> FontMetaDataByMd5Five => _fontMetaDataByMd5Five.Value;
    public Exception? Exception { get; }
    public IEnumerable<FontMetaData> GetVariationsByMd5(string md5)
    {
        // Returns null, not an empty sequence, for an MD5 with no records.
        if (!_allByMd5.Value.Contains(md5))
            return null;

        return _allByMd5.Value[md5];
    }
}
