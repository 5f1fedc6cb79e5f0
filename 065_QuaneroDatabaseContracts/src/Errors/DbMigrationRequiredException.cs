/*
 * Database exception signalling a needed migration, built either from an inner cause with a fixed
 * message or from a custom message with no cause.
 */
using System;

namespace Quanero.Database.Contracts.Errors
{
    public class DbMigrationRequiredException : DbException
    {
        public DbMigrationRequiredException(Exception exception) : base("Database migration required", exception)
        {
        }

        public DbMigrationRequiredException(string message) : base(message, null)
        {
        }
    }
}
