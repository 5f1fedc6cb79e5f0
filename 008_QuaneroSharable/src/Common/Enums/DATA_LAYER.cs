/*
 * Chooses the storage backend, SQLite or the file system; SQLITE is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum DATA_LAYER
    {
        SQLITE,
        FILE_SYSTEM
    }
}
