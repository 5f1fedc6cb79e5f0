/*
 * Request for font metadata by PsName, tagged user by default, and a reply mapping each name to a
 * list of records.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.FontStorage.Contracts.ActorMessages;

public class FetchFontMetaDataByPsNames(string[] psNames, string tag = "user") : ITaggedMessage
{
    public string[] PsNames { get; } = psNames;
    public string Tag { get; } = tag;
}

public class FetchFontMetaDataByPsNamesResponse
{
    public FetchFontMetaDataByPsNamesResponse(
        IDictionary<string, List<FontMetaData>> fontMetaDataByPsName,
        Exception? exception = null)
    {
        FontMetaDataByPsName = fontMetaDataByPsName;
        Exception = exception;
    }
    public IDictionary<string, List<FontMetaData>> FontMetaDataByPsName { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// Error path: pairs the exception with an empty dictionary, so readers of the map get an empty
    /// one rather than null from this constructor.
    /// </summary>
    public FetchFontMetaDataByPsNamesResponse(Exception exception)
        : this(new Dictionary<string, List<FontMetaData>>(), exception)
    {
    }
}
