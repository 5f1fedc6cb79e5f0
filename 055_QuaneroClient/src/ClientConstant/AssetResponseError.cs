/*
 * Pairs each of three asset error codes with a readable message. Each code's value equals its
 * constant name, so compare against these constants instead of retyped strings.
 */
namespace Quanero.Client.ClientConstant
{
    public static class AssetResponseError
    {
        public const string UNAUTHETICATED = "UNAUTHETICATED";
        public const string DIFFERENT_USER_LOGGED_IN = "DIFFERENT_USER_LOGGED_IN";
        public const string DB_ERROR = "DB_ERROR";

        public const string UNAUTHETICATED_MSG = "User is not logged in";
        public const string DIFFERENT_USER_LOGGED_IN_MSG = "Different User is logged in";

        public const string DB_ERROR_MSG = "Not able to fetch data from db";
    }
}
