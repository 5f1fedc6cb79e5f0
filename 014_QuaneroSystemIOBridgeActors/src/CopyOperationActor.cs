/*
 * Copies a batch of items for one request at a time. A CopyItems message starts an asynchronous
 * copy and switches the actor to a busy behavior, and any further copy requests are stashed until
 * that work finishes. The copy work first checks each item's paths and whether its source exists.
 * It then copies the items that pass, either in one call to the elevated operations service or one
 * by one through the file system operations, and merges all outcomes back into request order. The
 * finished response, or an error response if the task throws, is piped back to the actor as a
 * private message that carries the original sender, so the reply and the return to idle happen
 * inside the actor's own message handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Quanero.SystemIOBridge.Contracts.ActorMessages;
using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Actors
{
    /// <summary>
    /// The unbounded stash lets Busy hold back incoming CopyItems messages until the current batch
    /// completes.
    /// </summary>
    public class CopyOperationActor : ReceiveActor, IWithUnboundedStash
    {
        private readonly IFileSystemOperations _fileSystemOperations;
        private readonly IElevatedOperations _elevatedOperations;
        private readonly IPathValidator _pathValidator;

        /// <summary>
        /// Akka assigns the stash after construction rather than this constructor, hence the
        /// null-forgiving initializer.
        /// </summary>
        public IStash Stash { get; set; } = null!;
        private readonly ILoggingAdapter _logger;

        /// <summary>
        /// Carries the requester captured when the request arrived, because Sender no longer points
        /// at that requester by the time the piped result is processed.
        /// </summary>
        private sealed record CopyOperationCompleted(CopyItemsResponse Response, IActorRef OriginalSender);

        public CopyOperationActor(
            IFileSystemOperations fileSystemOperations,
            IElevatedOperations elevatedOperations,
            IPathValidator pathValidator)
        {
            _fileSystemOperations = fileSystemOperations;
            _elevatedOperations = elevatedOperations;
            _pathValidator = pathValidator;
            _logger = Context.GetLogger();
            // Idle is the starting behavior, so the first CopyItems is processed immediately.
            Idle();
        }

        private void Idle()
        {
            Receive<CopyItems>(message =>
            {
                var startTime = DateTime.UtcNow;
                // Sender must be captured here, because the PipeTo result callbacks run after this
                // handler has returned.
                var originalSender = Sender;
                var correlationId = message.CorrelationId;

                _logger.Debug(
                    "Processing copy request: {Count} items, elevation: {Elevation}, CorrelationId: {CorrelationId}",
                    message.Items.Count,
                    message.RequiresElevation,
                    message.CorrelationId ?? "N/A");

                // Both outcomes become a CopyOperationCompleted sent to Self, so Busy always gets
                // a completion message whether the task succeeds or faults; the response is built
                // and logged inside these callbacks.
                _ = ProcessCopyAsync(message)
                    .PipeTo(Self, Self, success: results =>
                        new CopyOperationCompleted(
                            CreateSuccessResponse(results, startTime, correlationId),
                            originalSender),
                        failure: ex =>
                        new CopyOperationCompleted(
                            CreateErrorResponse(ex, startTime, correlationId),
                            originalSender));

                // Replacing the handlers means a second request cannot start a concurrent copy; it
                // is stashed instead.
                Become(Busy);
            });
        }

        private void Busy()
        {
            Receive<CopyItems>(i =>
            {
                _logger.Debug(
                    "Copy operation in progress, stashing incoming request (CorrelationId: {CorrelationId})",
                    i.CorrelationId ?? "N/A");
                // Stashes the message currently being handled, which keeps its original sender for
                // when it is replayed.
                Stash?.Stash();
            });

            Receive<CopyOperationCompleted>(completed =>
            {
                // Replies to the requester captured at the start, not to Self, which is the sender
                // of this completion message.
                completed.OriginalSender.Tell(completed.Response);
                // Switching to Idle before UnstashAll matters: the first replayed request starts a
                // new copy and switches back to Busy, and the remaining ones are stashed again.
                Become(Idle);
                Stash?.UnstashAll();
            });

            // On a Status.Failure the actor returns to Idle and releases stashed requests; no
            // reply is sent from this handler.
            Receive<Status.Failure>(failure =>
            {
                _logger.Error(failure.Cause, "Unexpected failure in copy operation");
                Become(Idle);
                Stash?.UnstashAll();
            });
        }

        private async Task<List<CopyResult>> ProcessCopyAsync(CopyItems message)
        {
            // Pre-validate items and collect valid ones for batch processing
            var validItems = new List<CopyItem>();
            // Keyed by position in message.Items, so results can be reassembled in request order.
            var preValidatedErrors = new Dictionary<int, CopyResult>(); // original index → error result

            // Each index ends up either in preValidatedErrors or in validItems, never both. Path
            // rules are checked before source existence.
            for (int i = 0; i < message.Items.Count; i++)
            {
                var item = message.Items[i];

                // Validate source and destination paths
                var pathValidation = ValidateCopyItemPaths(item, message.CorrelationId);
                if (pathValidation != null)
                {
                    preValidatedErrors[i] = pathValidation;
                    continue;
                }
                // This check is here to avoid copy items unnecessarily with admin priviledges
                var sourceExistsCheck = _fileSystemOperations.CheckPathExists(item.Source);
                // A missing source yields SourceNotFound here, before any elevated or direct copy
                // is attempted for it.
                if (!sourceExistsCheck.Exists)
                {
                    _logger.Warning(
                            "Copy skipped: source not found {Source}, CorrelationId: {CorrelationId}",
                            item.Source, message.CorrelationId ?? "N/A");

                    preValidatedErrors[i] = new CopyResult
                    {
                        Source = item.Source,
                        Destination = item.Destination,
                        Success = false,
                        Error = new ErrorInfo
                        {
                            Code = FileSystemErrorCode.SourceNotFound.ToString(),
                            Message = "Source path does not exist",
                        },
                    };
                    continue;
                }
                validItems.Add(item);
            }

            // All items failed pre-validation — return errors directly without superuser call
            if (validItems.Count == 0)
            {
                // Every index has an error entry in this branch, so the lookup cannot miss; an
                // empty Items list reaches here too and returns an empty list.
                return message.Items
                    .Select((_, i) => preValidatedErrors[i])
                    .ToList();
            }

            List<CopyResult> coreCopyResults;
            // Elevation hands the whole filtered list over in one awaited call, while the direct
            // path copies items sequentially and synchronously.
            if (message.RequiresElevation)
            {
                coreCopyResults = await _elevatedOperations.CopyWithElevation(validItems);
            }
            else
            {
                coreCopyResults = new List<CopyResult>(validItems.Count);
                foreach (var item in validItems)
                {
                    var result = _fileSystemOperations.CopyFileOrDirectory(item);
                    coreCopyResults.Add(result);
                }
            }

            // Interleave pre-validated errors with operation results,
            // in the same positional order as message.Items
            var opQueue = new Queue<CopyResult>(coreCopyResults);
            // This assumes coreCopyResults holds one result per valid item, in the order of
            // validItems. For example, items A, B, C with B rejected give errors {1} and queue rA,
            // rC, so the output is rA, errB, rC. Too few results makes Dequeue throw, which faults
            // the task and produces the error response.
            return message.Items
                .Select((_, i) => preValidatedErrors.TryGetValue(i, out var err) ? err : opQueue.Dequeue())
                .ToList();
        }

        /// <summary>
        /// SECURITY: Validates copy item paths to prevent access to protected system directories.
        /// </summary>
        /// <returns>Error result if path validation fails, null if validation passes</returns>
        private CopyResult? ValidateCopyItemPaths(CopyItem item, string? correlationId)
        {
            // Validate destination is not a protected path
            var destValidation = _pathValidator.ValidateNotProtectedPath(item.Destination);
            // The destination is checked first, so an item failing both checks reports only the
            // destination code.
            if (destValidation != FileSystemErrorCode.Success)
            {
                _logger.Warning(
                    "SECURITY: Copy rejected — destination is protected: {0}, CorrelationId: {1}",
                    item.Destination, correlationId ?? "N/A");

                return new CopyResult
                {
                    Source = item.Source,
                    Destination = item.Destination,
                    Success = false,
                    Error = new ErrorInfo
                    {
                        Code = destValidation.ToString(),
                        Message = "Cannot copy to protected system directory",
                    }
                };
            }

            // Validate that source path is not a protected path,  that source and destination are not the same
            var sourceValidation = _pathValidator.ValidateSourceDestination(item.Source, item.Destination);
            // The error code is the validator's enum name; the message repeats it in readable
            // form.
            if (sourceValidation != FileSystemErrorCode.Success)
            {
                _logger.Warning(
                    "SECURITY: Copy rejected — source/destination validation failed: {0} -> {1}, Code: {2}, CorrelationId: {3}",
                    item.Source, item.Destination, sourceValidation, correlationId ?? "N/A");

                return new CopyResult
                {
                    Source = item.Source,
                    Destination = item.Destination,
                    Success = false,
                    Error = new ErrorInfo
                    {
                        Code = sourceValidation.ToString(),
                        Message = $"Path validation failed: {sourceValidation}",
                    }
                };
            }

            // A null result tells ProcessCopyAsync to go on to the source existence check.
            return null; // Validation passed
        }

        /// <summary>
        /// Called from the PipeTo success callback, so the duration covers the time from receiving
        /// the request to finishing the copy.
        /// </summary>
        private CopyItemsResponse CreateSuccessResponse(List<CopyResult> results, DateTime startTime, string? correlationId)
        {
            var duration = DateTime.UtcNow - startTime;
            var successCount = results.Count(r => r.Success);
            var failureCount = results.Count - successCount;

            _logger.Debug(
                "Copy operation complete: {Success}/{Total} succeeded, {Failures} failed, duration: {Duration}ms, CorrelationId: {CorrelationId}",
                successCount, results.Count, failureCount, duration.TotalMilliseconds, correlationId ?? "N/A");

            // Overall Success is true only when every result succeeded. An empty results list,
            // from an empty request, yields true because All is vacuously true.
            return new CopyItemsResponse
            {
                Results = results,
                Success = results.All(r => r.Success),
                CorrelationId = correlationId
            };
        }

        /// <summary>
        /// Used when ProcessCopyAsync throws. Per-item outcomes are lost, so the response has an
        /// empty Results list, a fixed UnknownError code and the exception text.
        /// </summary>
        private CopyItemsResponse CreateErrorResponse(Exception ex, DateTime startTime, string? correlationId)
        {
            var duration = DateTime.UtcNow - startTime;

            _logger.Error(ex,
                "Critical error in copy operation after {Duration}ms, CorrelationId: {CorrelationId}",
                duration.TotalMilliseconds, correlationId ?? "N/A");

            return new CopyItemsResponse
            {
                Results = new List<CopyResult>(),
                Success = false,
                Error = new ErrorInfo
                {
                    Code = "UnknownError",
                    Message = ex.Message
                },
                CorrelationId = correlationId
            };
        }
    }
}
