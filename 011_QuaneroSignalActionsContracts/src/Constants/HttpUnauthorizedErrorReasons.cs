/*
 * Defines a header name and three reason strings as constants; callers compile in these values, so
 * a change needs callers rebuilt.
 */
namespace Quanero.SignalActions.Contracts.Constants;

public static class HttpUnauthorizedErrorReasons
{
    public const string HeaderName = "X-Auth-Error-Reason";

    public const string UserDeactivated = "USER_DEACTIVATED";
    public const string TempUserExpired = "TEMP_USER_EXPIRED";
    public const string CompanyExpired = "COMPANY_EXPIRED";
}
