/*
 * Empty request with no data; its type alone carries the meaning.
 */
#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    public class InitializeCrudDB
    {
        public InitializeCrudDB()
        {
        }
    }
}
