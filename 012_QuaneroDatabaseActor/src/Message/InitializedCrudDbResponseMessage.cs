/*
 * Reply to CRUD database initialization that holds only a success flag; a default instance reads
 * as failure.
 */
#pragma warning disable CS1591
#pragma warning disable CA1819
#pragma warning disable CA2227

namespace Quanero.Database.Actor.Message
{
    public struct InitializedCrudDbResponseMessage
    {
        public InitializedCrudDbResponseMessage(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }
}
