/*
 * Carries the locale string for a login, stored unchanged.
 */
namespace Quanero.Client.Messages.Request
{
    public class LoginRequest
    {
        public string Locale { get; }
        public LoginRequest(string locale )
        {
            Locale = locale;
        }
    }
}
