
/*
 * Base type whose GetClientData returns an empty string unless a subclass overrides it.
 */
namespace Quanero.LogIn.Abstract
{
    public abstract class ClientData
    {
        public ClientData()
        {

        }
        public virtual string GetClientData()
        {
            return string.Empty;
        }
    }
}
