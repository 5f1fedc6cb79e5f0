/*
 * Holds HTTP header name strings for the app version, user agent, cookie, machine and unique ids,
 * OS platform and version, and language.
 */
namespace Quanero.Sharable.Common.Constants
{
    public static class ApiHeaderName
    {
        //deskop app headers
        public const string DT_APP_VERSION = "x-dt-app-version";

        public const string USER_AGENT = "user-agent";

        public const string COOKIE = "cookie";

        public const string MACHINE_ID = "x-machine-id";

        public const string X_UNAUTHORIZED_REDIRECT = "x-unauthorized-redirect";

        /// <summary>
        /// This entry and ACCEPT_LANGUAGE use mixed case while the rest are lowercase; HTTP treats
        /// header names case-insensitively.
        /// </summary>
        public const string X_Request_Source = "X-Request-Source";

        public const string UNIQUE_ID = "x-unique-id";

        public const string X_OS_PLATFORM = "x-os-platform";

        public const string X_OS_VERSION = "x-os-version";
        public const  string ACCEPT_LANGUAGE = "Accept-Language";
    }
}
