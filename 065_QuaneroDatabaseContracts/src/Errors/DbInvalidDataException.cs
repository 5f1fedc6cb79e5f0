/*
 * Database exception for invalid data, wrapping a caller-supplied message and an inner exception.
 */
using System;

namespace Quanero.Database.Contracts.Errors
{
    public class DbInvalidDataException : DbException
    {
        public DbInvalidDataException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
