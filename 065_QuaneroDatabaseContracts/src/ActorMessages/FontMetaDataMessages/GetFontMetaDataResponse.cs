/*
 * Reply mapping string keys to FontMetaData records, with an optional Exception.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class GetFontMetaDataResponse(
    IDictionary<string, FontMetaData> fontMetaData) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IDictionary<string, FontMetaData> FontMetaData { get; } = fontMetaData;
    public Exception? Exception { get; }

    /// <summary>
    /// Called with no argument this gives an empty dictionary and a null Exception; called with an
    /// exception it gives an empty dictionary plus the failure.
    /// </summary>
    public GetFontMetaDataResponse(Exception? exception = null) : this(new Dictionary<string, FontMetaData>())
    {
        Exception = exception;
    }
}
