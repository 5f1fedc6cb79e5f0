/*
 * Reply with the FontMetaData variations found for the requested MD5s, built through explicit
 * constructors rather than a primary one.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class GetAllFontMetaDataByMd5sResponse : IDbResponseMessage
{
    public GetAllFontMetaDataByMd5sResponse(IList<FontMetaData> allVariations)
    {
        AllVariations = allVariations;
    }

    /// <summary>
    /// Failure path chains to the list constructor with an empty list and then sets Exception, so
    /// AllVariations is empty, never null.
    /// </summary>
    public GetAllFontMetaDataByMd5sResponse(Exception exception)
        : this(new List<FontMetaData>())
    {
        Exception = exception;
    }

    public IList<FontMetaData> AllVariations { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;
}
