/*
 * Immutable IData holding a URL string that is set in the constructor.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class LoginUrl : IData
    {
        public string Url { get; }

        public LoginUrl(string url)
        {
            Url = url;
        }
    }
}
