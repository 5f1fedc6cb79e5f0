/*
 * Declares the requests and responses for reading and changing document font data in the unified
 * database. They cover cleaning up data for an app or document, finding PsNames or font MD5
 * strings used by other documents or apps, finding missing records, marking names for
 * deactivation, updating variation hints and saving records. Each type fixes DbId to UnifiedDb
 * with an initializer. Every response that returns a result stores its argument as given in the
 * result constructor, which may be null. In the exception constructor it puts an empty collection
 * or a zero count in the result property, so that property is never null after a failure.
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
    /// AppId has no default. DocumentId may be omitted, in which case it stays null.
    /// </summary>
    public class CleanUpDocumentFontsDataMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public string AppId { get; }
        public string DocumentId { get; }

        public CleanUpDocumentFontsDataMessage(
            string appId,
            string documentId = null,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            AppId = appId;
            DocumentId = documentId;
        }
    }

    /// <summary>
    /// The constructor takes appId before docId, while the properties list DocId first. Callers who
    /// pass positional strings must follow the constructor order or the two ids will be swapped.
    /// </summary>
    public class GetPsNamesUsedInOtherDocsOrApps : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public IEnumerable<string> PsNames { get; }
        public string DocId { get; }
        public string AppId { get; }

        public GetPsNamesUsedInOtherDocsOrApps(
            IEnumerable<string> psNames,
            string appId,
            string docId,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            PsNames = psNames;
            DocId = docId;
            AppId = appId;
        }
    }

    /// <summary>
    /// This has the same shape and parameter order as GetPsNamesUsedInOtherDocsOrApps, except that
    /// the keys are font MD5 strings instead of PsNames.
    /// </summary>
    public class GetFontMd5SUsedInOtherDocsOrApps : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public IEnumerable<string> FontMd5s { get; }
        public string DocId { get; }
        public string AppId { get; }

        public GetFontMd5SUsedInOtherDocsOrApps(
            IEnumerable<string> fontMd5s,
            string appId,
            string docId,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            FontMd5s = fontMd5s;
            DocId = docId;
            AppId = appId;
        }
    }

    /// <summary>
    /// The input is FontMd5s, but the matching response type carries PsNames, so the answer uses a
    /// different kind of key from the question.
    /// </summary>
    public class GetPsNamesForFontMd5SInOtherDocsOrApps : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public IEnumerable<string> FontMd5s { get; }
        public string DocId { get; }
        public string AppId { get; }

        public GetPsNamesForFontMd5SInOtherDocsOrApps(
            IEnumerable<string> fontMd5s,
            string appId,
            string docId,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            FontMd5s = fontMd5s;
            DocId = docId;
            AppId = appId;
        }
    }

    /// <summary>
    /// AppId is required and DocId defaults to null, matching CleanUpDocumentFontsDataMessage.
    /// </summary>
    public class GetMissingPsNameRecordsMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public string AppId { get; }
        public string DocId { get; }

        public GetMissingPsNameRecordsMessage(
            string appId,
            string docId = null,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            AppId = appId;
            DocId = docId;
        }
    }

    /// <summary>
    /// Uses the same appId-then-optional-docId signature as GetMissingPsNameRecordsMessage.
    /// </summary>
    public class GetEligiblePsNamesForDeactivationMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public string AppId { get; }
        public string DocId { get; }

        public GetEligiblePsNamesForDeactivationMessage(
            string appId,
            string docId = null,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            AppId = appId;
            DocId = docId;
        }
    }

    /// <summary>
    /// Carries only the names to mark; the number of rows changed comes back as UpdatedCount in
    /// MarkPsNamesAsEligibleForDeactivationResponse.
    /// </summary>
    public class MarkPsNamesAsEligibleForDeactivationMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public IEnumerable<string> PsNames { get; }

        public MarkPsNamesAsEligibleForDeactivationMessage(
            IEnumerable<string> psNames,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            PsNames = psNames;
        }
    }

    public class UpdateDocumentFontsVariationHintsByPsNamesMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        /// <summary>
        /// The hint sequence is stored by reference, so a lazy source is enumerated by the receiver
        /// and not here.
        /// </summary>
        public IEnumerable<DocumentFontsVariationHint> Hints { get; }

        public UpdateDocumentFontsVariationHintsByPsNamesMessage(
            IEnumerable<DocumentFontsVariationHint> hints,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            Hints = hints;
        }
    }

    /// <summary>
    /// Both appId and docId are required here, unlike the cleanup and missing-record requests,
    /// where the document id is optional.
    /// </summary>
    public class GetDocumentFontsDataByDocMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public string AppId { get; }
        public string DocId { get; }

        public GetDocumentFontsDataByDocMessage(
            string appId,
            string docId,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            AppId = appId;
            DocId = docId;
        }
    }

    /// <summary>
    /// Takes no filter parameters, only ReplyTo.
    /// </summary>
    public class GetDistinctDocumentFontsPsNamesMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        public GetDistinctDocumentFontsPsNamesMessage(IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
        }
    }

    public class SaveDocumentFontsDataMessage : IDbRequestMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;
        public IActorRef ReplyTo { get; }

        /// <summary>
        /// The entities sequence is kept as given and is not copied or checked for null.
        /// </summary>
        public IEnumerable<DocumentFontsData> Entities { get; }

        public SaveDocumentFontsDataMessage(
            IEnumerable<DocumentFontsData> entities,
            IActorRef replyTo = null)
        {
            ReplyTo = replyTo;
            Entities = entities;
        }
    }

    public class CleanUpDocumentFontsDataResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }

        /// <summary>
        /// The parameterless overload leaves Exception null, and the second overload records a
        /// failure.
        /// </summary>
        public CleanUpDocumentFontsDataResponse()
        {
        }

        public CleanUpDocumentFontsDataResponse(Exception exception)
        {
            Exception = exception;
        }
    }

    public class GetPsNamesUsedInOtherDocsOrAppsResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public IList<string> PsNames { get; }

        public GetPsNamesUsedInOtherDocsOrAppsResponse(IList<string> psNames)
        {
            PsNames = psNames;
        }

        /// <summary>
        /// Puts in a new empty list so consumers can iterate PsNames after a failure without a null
        /// check.
        /// </summary>
        public GetPsNamesUsedInOtherDocsOrAppsResponse(Exception exception)
        {
            PsNames = new List<string>();
            Exception = exception;
        }
    }

    public class GetFontMd5SUsedInOtherDocsOrAppsResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public IList<string> FontMd5s { get; }

        public GetFontMd5SUsedInOtherDocsOrAppsResponse(IList<string> fontMd5s)
        {
            FontMd5s = fontMd5s;
        }

        /// <summary>
        /// Same pattern as above: an empty FontMd5s list travels with the exception.
        /// </summary>
        public GetFontMd5SUsedInOtherDocsOrAppsResponse(Exception exception)
        {
            FontMd5s = new List<string>();
            Exception = exception;
        }
    }

    public class GetPsNamesForFontMd5SInOtherDocsOrAppsResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public IList<string> PsNames { get; }

        public GetPsNamesForFontMd5SInOtherDocsOrAppsResponse(IList<string> psNames)
        {
            PsNames = psNames;
        }

        /// <summary>
        /// On failure PsNames is empty, matching the other PsNames responses in this file.
        /// </summary>
        public GetPsNamesForFontMd5SInOtherDocsOrAppsResponse(Exception exception)
        {
            PsNames = new List<string>();
            Exception = exception;
        }
    }

    public class GetDocumentFontsDataResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public IList<DocumentFontsData> Records { get; }

        public GetDocumentFontsDataResponse(IList<DocumentFontsData> records)
        {
            Records = records;
        }

        /// <summary>
        /// Records becomes an empty list on failure, so a caller that checks only Records.Count
        /// sees zero rather than the error. Only Exception tells a failure apart from a document
        /// with no data.
        /// </summary>
        public GetDocumentFontsDataResponse(Exception exception)
        {
            Records = new List<DocumentFontsData>();
            Exception = exception;
        }
    }

    public class MarkPsNamesAsEligibleForDeactivationResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public int UpdatedCount { get; }

        public MarkPsNamesAsEligibleForDeactivationResponse(int updatedCount)
        {
            UpdatedCount = updatedCount;
        }

        /// <summary>
        /// UpdatedCount is 0 both here and when nothing matched, so only Exception separates a
        /// failure from zero updates.
        /// </summary>
        public MarkPsNamesAsEligibleForDeactivationResponse(Exception exception)
        {
            UpdatedCount = 0;
            Exception = exception;
        }
    }

    public class UpdateDocumentFontsVariationHintsByPsNamesResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public int UpdatedCount { get; }

        public UpdateDocumentFontsVariationHintsByPsNamesResponse(int updatedCount)
        {
            UpdatedCount = updatedCount;
        }

        /// <summary>
        /// As in the response above, a zero count on failure is ambiguous without checking
        /// Exception.
        /// </summary>
        public UpdateDocumentFontsVariationHintsByPsNamesResponse(Exception exception)
        {
            UpdatedCount = 0;
            Exception = exception;
        }
    }

    public class GetDistinctDocumentFontsPsNamesResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }
        public IReadOnlyList<string> PsNames { get; }

        public GetDistinctDocumentFontsPsNamesResponse(IReadOnlyList<string> psNames)
        {
            PsNames = psNames;
        }

        /// <summary>
        /// Array.Empty gives a shared zero-length array that satisfies IReadOnlyList&lt;string&gt;
        /// without allocating a new list.
        /// </summary>
        public GetDistinctDocumentFontsPsNamesResponse(Exception exception)
        {
            PsNames = Array.Empty<string>();
            Exception = exception;
        }
    }

    public class SaveDocumentFontsDataResponse : IDbResponseMessage
    {
        public DbId DbId { get; } = DbId.UnifiedDb;

        public Exception Exception { get; }

        /// <summary>
        /// Exception is optional, so a response built with no arguments reads as no error.
        /// </summary>
        public SaveDocumentFontsDataResponse(Exception exception = null)
        {
            Exception = exception;
        }
    }
}
