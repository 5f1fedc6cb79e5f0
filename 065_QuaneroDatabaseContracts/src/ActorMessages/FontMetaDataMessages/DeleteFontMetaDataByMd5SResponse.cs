/*
 * Reply listing the deleted FontMetaData rows; the Exception constructor pairs a failure with an
 * empty list.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;

public class DeleteFontMetaDataByMd5SResponse(IList<FontMetaData> deletedRecords) : IDbResponseMessage
{
    public IList<FontMetaData> DeletedRecords { get; } = deletedRecords;
    public DbId DbId => DbId.UnifiedDb;
    /// <summary>
    /// Unlike most replies here, Exception has a public setter, so it can also be assigned after
    /// construction.
    /// </summary>
    public Exception? Exception { get; set; }

    public DeleteFontMetaDataByMd5SResponse(Exception exception) : this(new List<FontMetaData>())
    {
        Exception = exception;
    }
}
