/*
 * Rejects initialization parameters before a database setup uses them. A null or empty path, or a
 * schema version of zero or below, throws DbInitializationParamsInvalidException naming the
 * property at fault.
 */
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Errors;

namespace Quanero.Database.Core.Helper;

public static class ValidationHelper
{
    public static void ValidateInitializationParams(InitializationParams initializationParams)
    {
        if (string.IsNullOrEmpty(initializationParams.DbPath))
        {
            throw new DbInitializationParamsInvalidException(nameof(initializationParams.DbPath), "Database path is required");
        }

        if (initializationParams.DbVersion <= 0)
        {
            throw new DbInitializationParamsInvalidException(nameof(initializationParams.DbVersion), "Database schema version must be greater than 0");
        }
    }
}
