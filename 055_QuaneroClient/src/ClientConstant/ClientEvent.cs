/*
 * Lists client state names as strings whose values equal their constant names. They cover
 * start-up, the steps into and out of authentication, and an error state.
 */
namespace Quanero.Client.ClientConstant
{
    public static class ClientEvent
    {
        public const string INITILIAZING = "INITILIAZING";
        public const string AUTHENTICATING = "AUTHENTICATING";
        public const string AUTHENTICATED = "AUTHENTICATED";
        public const string UNAUTHENTICATED = "UNAUTHENTICATED";
        public const string UNAUTHENTICATING = "UNAUTHENTICATING";
        public const string AUTHENTICATION_ERROR = "AUTHENTICATION_ERROR";
    }
}
