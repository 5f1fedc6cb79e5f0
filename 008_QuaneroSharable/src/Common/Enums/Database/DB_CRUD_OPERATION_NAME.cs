/*
 * Names three database write operations; ADD is zero and so the default.
 */
namespace Quanero.Sharable.Common.Enums.Database
{
    public enum DB_CRUD_OPERATION_NAME
    {
        ADD,
        UPDATE,
        DELETE
    }
}
