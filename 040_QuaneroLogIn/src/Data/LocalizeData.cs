/*
 * Immutable IData holding a locale string, which is set only through the constructor.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class LocalizeData : IData
    {
        public string Locale { get; }

        public LocalizeData(string locale)
        {
            Locale = locale;
        }
    }
}
