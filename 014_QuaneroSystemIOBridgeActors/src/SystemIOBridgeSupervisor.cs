using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.SystemIOBridge.Contracts.ActorMessages;
using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Actors
{
    /// <summary>
    /// Entry point of the system IO bridge (ActorRegistry.SystemIOBridgeSupervisor). Copy batches go
    /// to the CopyOperationActor child; deletes, reboot deletes and path checks are answered here.
    /// Every reply goes to the original sender with one result per requested item, in request order.
    /// </summary>
    public class SystemIOBridgeSupervisor : ReceiveActor
    {
        private readonly IFileSystemOperations _fileSystemOperations;
        private readonly IElevatedOperations _elevatedOperations;
        private readonly IPathValidator _pathValidator;
        private readonly ILoggingAdapter _logger;
        private readonly IActorRef _copyOperationActor;

        public SystemIOBridgeSupervisor(
            IFileSystemOperations fileSystemOperations,
            IElevatedOperations elevatedOperations,
            IPathValidator pathValidator)
        {
            _fileSystemOperations = fileSystemOperations;
            _elevatedOperations = elevatedOperations;
            _pathValidator = pathValidator;
            _logger = Context.GetLogger();

            _copyOperationActor = Context.ActorOf(
                Props.Create(() => new CopyOperationActor(fileSystemOperations, elevatedOperations, pathValidator)),
                "copy-operation");

            // Forward keeps the original sender, so the child's reply goes straight to the
            // requester.
            Receive<CopyItems>(message => _copyOperationActor.Forward(message));

            Receive<DeleteItems>(message =>
                ReplyWith(message.CorrelationId, () => DeleteAsync(message.Items, message.RequiresElevation, message.CorrelationId)));

            // Uses ReplyWith, so these requests are also answered with a DeleteItemsResponse.
            Receive<MarkForDeletionOnRebootItems>(message =>
                ReplyWith(message.CorrelationId, () => _elevatedOperations.MarkForDeletionOnReboot(message.Items)));

            Receive<MarkForDeletionAndRestartItems>(message =>
                ReplyWith(message.CorrelationId, () => _elevatedOperations.MarkForDeletionAndRestart(message.Items)));

            Receive<CheckPathsExist>(message =>
            {
                // Runs synchronously on the actor's thread and always reports Success = true;
                // per-path outcomes are in Results.
                var results = message.Paths.Select(_fileSystemOperations.CheckPathExists).ToList();
                Sender.Tell(new CheckPathsExistResponse
                {
                    Results = results,
                    Success = true,
                    CorrelationId = message.CorrelationId
                });
            });
        }

        private void ReplyWith(string? correlationId, Func<Task<List<DeleteResult>>> operation)
        {
            // Captured before the task starts, because Sender cannot be read once the task
            // completes outside the actor's message handling.
            var originalSender = Sender;
            // Success is true only when every result succeeded; an empty result list counts as
            // success.
            operation().PipeTo(originalSender,
                success: results => new DeleteItemsResponse
                {
                    Results = results,
                    Success = results.All(r => r.Success),
                    CorrelationId = correlationId
                },
                failure: ex =>
                {
                    // On this path Results is empty rather than holding one result per item, so
                    // callers read Error instead.
                    _logger.Error(ex, "Delete operation failed, CorrelationId: {0}", correlationId ?? "N/A");
                    return new DeleteItemsResponse
                    {
                        Results = new List<DeleteResult>(),
                        Success = false,
                        Error = new ErrorInfo { Code = FileSystemErrorCode.UnknownError.ToString(), Message = ex.Message },
                        CorrelationId = correlationId
                    };
                });
        }

        private async Task<List<DeleteResult>> DeleteAsync(List<DeleteItem> items, bool requiresElevation, string? correlationId)
        {
            if (!requiresElevation)
            {
                // The non-elevated path checks protected paths itself, item by item.
                return items.Select(_fileSystemOperations.DeleteFileOrDirectory).ToList();
            }

            // Protected paths are refused before the elevated command is built, as for copies.
            var rejected = new Dictionary<int, DeleteResult>();
            var validItems = new List<DeleteItem>();
            // Refused items are keyed by their index so that the merged reply keeps request order.
            for (var i = 0; i < items.Count; i++)
            {
                var validation = _pathValidator.ValidateNotProtectedPath(items[i].Path);
                if (validation != FileSystemErrorCode.Success)
                {
                    _logger.Warning("SECURITY: Delete rejected — path is protected: {0}, CorrelationId: {1}",
                        items[i].Path, correlationId ?? "N/A");
                    rejected[i] = new DeleteResult
                    {
                        Path = items[i].Path,
                        Success = false,
                        Error = new ErrorInfo
                        {
                            Code = validation.ToString(),
                            Message = "Cannot delete protected system directory",
                        }
                    };
                    continue;
                }
                validItems.Add(items[i]);
            }

            // No elevated call is made when every item was refused.
            var deleted = validItems.Count == 0
                ? new List<DeleteResult>()
                : await _elevatedOperations.DeleteWithElevation(validItems);

            // The elevated results must come back one per valid item, in order. With items [A, P,
            // B] where P is protected, elevation gets [A, B], and the reply is [A's result, P's
            // refusal, B's result]. Fewer results make Dequeue throw, which faults the task and
            // produces the failure reply.
            var queue = new Queue<DeleteResult>(deleted);
            return items.Select((_, i) => rejected.TryGetValue(i, out var error) ? error : queue.Dequeue()).ToList();
        }
    }
}
