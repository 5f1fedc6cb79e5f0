/*
 * Reply holding a FontMetaData list; the second constructor is the failure path, storing the
 * Exception with an empty list so FontMetaDataList is never null.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class Get3PfFontMetaDataResponse(IList<FontMetaData> fontMetaDataList) : IDbResponseMessage
{
    public Get3PfFontMetaDataResponse(Exception exception)
        : this(new List<FontMetaData>())
    {
        Exception = exception;
    }

    public IList<FontMetaData> FontMetaDataList { get; } = fontMetaDataList;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;
}
