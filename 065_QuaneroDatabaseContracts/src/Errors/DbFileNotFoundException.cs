/*
 * Database exception for a missing file; it builds the message from the path, also kept in DbPath,
 * and has no inner cause.
 */
namespace Quanero.Database.Contracts.Errors
{
    public class DbFileNotFoundException : DbException
    {
        public DbFileNotFoundException(string dbPath)
            : base($"Database file not found: {dbPath}", null!)
        {
            DbPath = dbPath;
        }

        public string DbPath { get; }
    }
}
