/*
 * Defines request and response messages for font download and font activation record upkeep, and
 * every one of them is fixed to the unified database through DbId. Each request carries its
 * parameters and an optional ReplyTo actor reference, which defaults to null. Each response has an
 * Exception slot that stays null unless a constructor receives one. All properties are get-only
 * and set once in a constructor, so no property can be reassigned after a message is built and
 * sent between actors.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using System;
using System.Collections.Generic;

namespace Quanero.Database.Contracts.ActorMessages
{
    /// <summary>
    /// DbId comes from the property initializer, and no constructor overrides it, so it is always
    /// UnifiedDb.
    /// </summary>
    public class CreateFontDownloadRequestsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        /// <summary>
        /// The sequence reference is stored as given, not copied. A lazy query is therefore run
        /// only when the receiver enumerates it, and the receiver sees any change made to a mutable
        /// source collection before then.
        /// </summary>
        public IEnumerable<FontDownloadRequest> FontDownloadRequests { get; }

        public CreateFontDownloadRequestsMessage(
            IEnumerable<FontDownloadRequest> fontDownloadRequests,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            FontDownloadRequests = fontDownloadRequests;
        }
    }

    /// <summary>
    /// DbId here is an expression-bodied property that is evaluated on every read, unlike the
    /// initialized auto-property on the requests, but it always yields UnifiedDb.
    /// </summary>
    public class CreateFontDownloadRequestsResponse : IDbResponseMessage
    {
        public DbId DbId => DbId.UnifiedDb;

        public Exception Exception { get; }

        public CreateFontDownloadRequestsResponse(Exception exception = null)
        {
            Exception = exception;
        }
    }

    /// <summary>
    /// There are no parameters besides ReplyTo, so the message type alone names the operation.
    /// </summary>
    public sealed class CorrectStuckFontActivationRequestsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public CorrectStuckFontActivationRequestsMessage(IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
        }
    }

    public sealed class CorrectStuckFontActivationRequestsResponse : IDbResponseMessage
    {
        public DbId DbId => DbId.UnifiedDb;

        public Exception Exception { get; }

        public CorrectStuckFontActivationRequestsResponse(Exception exception = null)
        {
            Exception = exception;
        }
    }

    public sealed class DeleteCompletedFontActivationRequestsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        /// <summary>
        /// The cutoff is stored exactly as passed, and nothing here converts or checks its
        /// DateTimeKind.
        /// </summary>
        public DateTime CreatedBefore { get; }
        public IActorRef ReplyTo { get; }

        public DeleteCompletedFontActivationRequestsMessage(
            DateTime createdBefore,
            IActorRef replyTo = null)
        {
            CreatedBefore = createdBefore;
            ReplyTo = replyTo;
        }
    }

    public sealed class DeleteCompletedFontActivationRequestsResponse : IDbResponseMessage
    {
        public DbId DbId => DbId.UnifiedDb;

        public Exception Exception { get; }

        public DeleteCompletedFontActivationRequestsResponse(Exception exception = null)
        {
            Exception = exception;
        }
    }

    public sealed class DeletePendingRequestsForOtherUsersMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        /// <summary>
        /// UserId is stored without any null or empty check.
        /// </summary>
        public string UserId { get; }
        public IActorRef ReplyTo { get; }

        public DeletePendingRequestsForOtherUsersMessage(
            string userId,
            IActorRef replyTo = null)
        {
            UserId = userId;
            ReplyTo = replyTo;
        }
    }

    public sealed class DeletePendingRequestsForOtherUsersResponse : IDbResponseMessage
    {
        public DbId DbId => DbId.UnifiedDb;

        public Exception Exception { get; }

        public DeletePendingRequestsForOtherUsersResponse(Exception exception = null)
        {
            Exception = exception;
        }
    }

    public sealed class DeleteAllPendingRequestsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public DeleteAllPendingRequestsMessage(IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
        }
    }

    public sealed class DeleteAllPendingRequestsResponse : IDbResponseMessage
    {
        public DbId DbId => DbId.UnifiedDb;

        public Exception Exception { get; }

        public DeleteAllPendingRequestsResponse(Exception exception = null)
        {
            Exception = exception;
        }
    }

    public sealed class DeleteStaleDeactivatedRecordsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        /// <summary>
        /// As with CreatedBefore above, the cutoff time passes through unchanged.
        /// </summary>
        public DateTime LastUserActionBefore { get; }
        public IActorRef ReplyTo { get; }

        public DeleteStaleDeactivatedRecordsMessage(
            DateTime lastUserActionBefore,
            IActorRef replyTo = null)
        {
            LastUserActionBefore = lastUserActionBefore;
            ReplyTo = replyTo;
        }
    }

    public sealed class DeleteStaleDeactivatedRecordsResponse : IDbResponseMessage
    {
        public DbId DbId => DbId.UnifiedDb;
        public int DeletedCount { get; }

        public Exception Exception { get; }

        /// <summary>
        /// Both arguments are optional. A response built with only an exception reports
        /// DeletedCount as 0, and one built with no arguments reads as zero deletions and no
        /// exception.
        /// </summary>
        public DeleteStaleDeactivatedRecordsResponse(
            int deletedCount = 0,
            Exception exception = null)
        {
            DeletedCount = deletedCount;
            Exception = exception;
        }
    }
}
