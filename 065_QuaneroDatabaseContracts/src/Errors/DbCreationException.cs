/*
 * Database exception for a failed creation step, carrying the inner cause and the database path in
 * DbPath.
 */
using System;

namespace Quanero.Database.Contracts.Errors
{
    public class DbCreationException : DbException
    {
        public DbCreationException(string message, string dbPath, Exception innerException) : base(message, innerException)
        {
            DbPath = dbPath;
        }

        public string DbPath { get; }
    }
}
