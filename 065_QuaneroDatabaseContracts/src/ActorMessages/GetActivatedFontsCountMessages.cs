using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages
{
    /// <summary>
    /// Message to request the count of activated fonts from the database.
    /// </summary>
    public class GetActivatedFontsCountMessage : IDbRequestMessage
    {
        public GetActivatedFontsCountMessage(IActorRef? replyTo = null)
        {
            DbId = DbId.UnifiedDb;
            ReplyTo = replyTo;
        }

        public DbId DbId { get; }
        public IActorRef? ReplyTo { get; }
    }

    /// <summary>
    /// Message returning the count of activated fonts.
    /// </summary>
    public class GetActivatedFontsCountResponse : IDbResponseMessage
    {
        public GetActivatedFontsCountResponse(int count)
        {
            DbId = DbId.UnifiedDb;
            Count = count;
        }

        /// <summary>
        /// Chains to the count constructor with 0, so a failed response reports Count 0 and DbId
        /// UnifiedDb; check Exception before trusting a zero.
        /// </summary>
        public GetActivatedFontsCountResponse(Exception exception) : this(0)
        {
            Exception = exception;
        }

        public DbId DbId { get; }
        public int Count { get; }
        public Exception? Exception { get; }
    }
}
