/*
 * Common base for these database exceptions; it forwards a message and an optional inner cause.
 */
using System;

namespace Quanero.Database.Contracts.Errors
{
    public class DbException : Exception
    {
        public DbException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
