/*
 * Request message carrying the locale to start login with.
 */
namespace Quanero.LogIn.Messages.Request
{
    public class StartLogin
    {
        public string Locale { get; }
        
        public StartLogin(string locale)
        {
            Locale = locale;
        }
    }
}
