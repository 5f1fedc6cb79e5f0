/*
 * Database exception naming the invalid initialization parameter in ParamName, with a
 * caller-supplied message and no inner cause.
 */
namespace Quanero.Database.Contracts.Errors
{
    public class DbInitializationParamsInvalidException : DbException
    {
        public DbInitializationParamsInvalidException(string paramName, string message) : base(message, null)
        {
            ParamName = paramName;
        }
        public string ParamName { get; }
    }
}
