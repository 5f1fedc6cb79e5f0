#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message
{
    // send to DB actor
    public struct FindTokenMessage
    {
    }
}
