/*
 * Runs batches of file copy and delete requests as one privileged command each. Each public method
 * checks that the item list is non-empty, has the command builder turn the whole list into a
 * single command string, and runs it once through the sudo prompt executor with a fixed prompt
 * name and icon. The one exit code, stdout and stderr are then spread back out into one result per
 * item, and a security-audit warning is logged for every item. The three delete variants share
 * ExecuteDeleteOperationAsync and differ only in the builder delegate and a private operation type
 * that picks log wording. Known exception types from the build or the run become per-item failure
 * results instead of reaching the caller.
 */
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Provides operations that require elevated permissions.
/// This service should only be used when the user has explicitly granted permission.
/// </summary>
public class ElevatedOperationsService : IElevatedOperations
{
    /// <summary>
    /// The command builder produces the command text, the executor runs it elevated, and the
    /// environment wrapper is read only to name the user in audit entries.
    /// </summary>
    private readonly ICommandBuilder _commandBuilder;
    private readonly ISudoPromptExecutor _sudoPromptExecutor;
    private readonly ILogger<ElevatedOperationsService> _logger;
    private readonly IEnvironmentWrapper _environmentWrapper;
    private const string EmptyItemsErrorMessage = "Items list cannot be empty";
    private const string SudoPromptName = "Vallania Connect +";
    /// <summary>
    /// Name and icon shown on the elevation prompt; the copy path and CreateSudoOptions send the
    /// same pair.
    /// </summary>
    private const string SudoPromptIconPath = "/Applications/Vallania Connect +/Vallania Connect +.app/Contents/Resources/electron.icns";
    /// <summary>
    /// The audit user lookup tries this variable first, then the USER variable below, then falls
    /// back to an empty string.
    /// </summary>
    private const string UsernameEnvironmentVariable = "USERNAME";
    private const string UserEnvironmentVariable = "USER";
    /// <summary>
    /// Matched as a substring of an InvalidOperationException message to tell a declined prompt
    /// apart from other invalid-operation failures, so the exception filters depend on this exact
    /// text.
    /// </summary>
    private const string UserDidNotGrantPermissionMessage = "User did not grant permission";
    private const string UserDeniedElevationRequestMessage = "User denied elevation request";
    private const string ElevatedOperationTimedOutMessage = "Elevated operation timed out";

    /// <summary>
    /// Initializes a new instance of the <see cref="ElevatedOperationsService"/> class.
    /// </summary>
    public ElevatedOperationsService(
        ICommandBuilder commandBuilder,
        ISudoPromptExecutor sudoPromptExecutor,
        ILogger<ElevatedOperationsService> logger,
        IEnvironmentWrapper environmentWrapper)
    {
        _commandBuilder = commandBuilder;
        _sudoPromptExecutor = sudoPromptExecutor;
        _logger = logger;
        _environmentWrapper = environmentWrapper;
    }

    /// <inheritdoc />
    public async Task<List<CopyResult>> CopyWithElevation(List<CopyItem> items)
    {
        // Both argument checks sit outside the try, so a null or empty list throws to the caller
        // instead of becoming failure results.
        ArgumentNullException.ThrowIfNull(items);

        if (items.Count == 0)
        {
            throw new ArgumentException(EmptyItemsErrorMessage, nameof(items));
        }

        try
        {
            // All items go into one command, so they succeed or fail together. Because the builder
            // runs inside the try, the exception types caught below also cover failures while
            // building.
            var command = _commandBuilder.BuildCopyCommand(items);
            _logger.LogInformation(
                "Executing elevated copy for {Count} items",
                items.Count);

            SudoOptions sudoOptions = new SudoOptions()
            {
                Name = SudoPromptName,
                Icns = SudoPromptIconPath
            };
            // No cancellation token is passed, so this method waits until the executor returns or
            // throws.
            var result = await _sudoPromptExecutor.ExecAsync(command, sudoOptions, CancellationToken.None);

            // Log comprehensive audit information for security monitoring
            foreach (var item in items)
            {
                // One audit line per item. Success here is only exit code 0, and Error shows
                // stderr only on a non-zero exit. For example, three items with exit code 1 give
                // three lines, each with Success false and the same stderr text.
                _logger.LogWarning(
                    "SECURITY_AUDIT: Elevated COPY on {Path} - Success: {Success}, Error: {Error}, User: {User}, Timestamp: {Timestamp}",
                    $"{item.Source} -> {item.Destination}",
                    result.ExitCode == 0,
                    result.ExitCode != 0 ? result.Stderr : "None",
                    _environmentWrapper.GetEnvironmentVariable(UsernameEnvironmentVariable) ?? _environmentWrapper.GetEnvironmentVariable(UserEnvironmentVariable) ?? string.Empty,
                    DateTime.UtcNow);
            }

            // Copy success depends only on the exit code, so stderr text alongside exit code 0
            // still marks every item successful. Deletes also require empty stderr.
            if (result.ExitCode == 0)
            {
                return items.Select(item => new CopyResult
                {
                    Source = item.Source,
                    Destination = item.Destination,
                    Success = true,
                    Error = null
                }).ToList();
            }

            _logger.LogWarning(
                "Elevated copy failed with exit code {ExitCode}: {Stderr}",
                result.ExitCode,
                result.Stderr);

            // On a non-zero exit every item gets the same ElevationFailed result with stderr
            // embedded; there is no per-item distinction for copies.
            return items.Select(item => new CopyResult
            {
                Source = item.Source,
                Destination = item.Destination,
                Success = false,
                Error = new ErrorInfo
                {
                    Code = FileSystemErrorCode.ElevationFailed.ToString(),
                    Message = $"Elevated operation failed: {result.Stderr}"
                }
            }).ToList();
        }
        catch (InvalidOperationException ex) when (ex.Message.Contains(UserDidNotGrantPermissionMessage))
        {
            // A declined prompt maps to ElevationFailed with the fixed denial message. This
            // filtered handler comes before the unfiltered InvalidOperationException handler,
            // which would otherwise receive denials.
            _logger.LogWarning(ex, "{Message}", UserDeniedElevationRequestMessage);

            return items.Select(item => new CopyResult
            {
                Source = item.Source,
                Destination = item.Destination,
                Success = false,
                Error = new ErrorInfo
                {
                    Code = FileSystemErrorCode.ElevationFailed.ToString(),
                    Message = UserDeniedElevationRequestMessage
                }
            }).ToList();
        }
        catch (InvalidOperationException ex)
        {
            // Any other invalid operation passes the exception's own message through as each
            // item's error message.
            _logger.LogError(ex, "Elevated copy operation failed: invalid operation");

            return items.Select(item => new CopyResult
            {
                Source = item.Source,
                Destination = item.Destination,
                Success = false,
                Error = new ErrorInfo
                {
                    Code = FileSystemErrorCode.ElevationFailed.ToString(),
                    Message = ex.Message
                }
            }).ToList();
        }
        catch (TimeoutException ex)
        {
            // A timeout is the only case mapped to the OperationTimeout code, with a fixed
            // message.
            _logger.LogError(ex, "Elevated copy operation timed out");

            return items.Select(item => new CopyResult
            {
                Source = item.Source,
                Destination = item.Destination,
                Success = false,
                Error = new ErrorInfo
                {
                    Code = FileSystemErrorCode.OperationTimeout.ToString(),
                    Message = ElevatedOperationTimedOutMessage
                }
            }).ToList();
        }
        catch (IOException ex)
        {
            // An I/O failure maps to UnknownError with the exception message. Exception types not
            // listed here propagate to the caller.
            _logger.LogError(ex, "I/O error during elevated copy operation");

            return items.Select(item => new CopyResult
            {
                Source = item.Source,
                Destination = item.Destination,
                Success = false,
                Error = new ErrorInfo
                {
                    Code = FileSystemErrorCode.UnknownError.ToString(),
                    Message = ex.Message
                }
            }).ToList();
        }
    }

    /// <inheritdoc />
    public Task<List<DeleteResult>> DeleteWithElevation(List<DeleteItem> items)
    {
        // Only this variant uses DeleteOperationType.Delete, which is what enables per-item status
        // parsing in ResolveDeleteResults.
        return ExecuteDeleteOperationAsync(items, _commandBuilder.BuildDeleteCommand, DeleteOperationType.Delete);
    }

    /// <inheritdoc />
    public Task<List<DeleteResult>> MarkForDeletionOnReboot(List<DeleteItem> items)
    {
        // Uses the same builder call as MarkForDeletionAndRestart, and restart: false is the
        // only difference in the command.
        return ExecuteDeleteOperationAsync(
            items,
            deleteItems => _commandBuilder.BuildMarkForDeletionOnRebootCommand(deleteItems, restart: false),
            DeleteOperationType.MarkForDeletionOnReboot);
    }

    /// <inheritdoc />
    public Task<List<DeleteResult>> MarkForDeletionAndRestart(List<DeleteItem> items)
    {
        // Same builder call as MarkForDeletionOnReboot, with restart: true.
        return ExecuteDeleteOperationAsync(
            items,
            deleteItems => _commandBuilder.BuildMarkForDeletionOnRebootCommand(deleteItems, restart: true),
            DeleteOperationType.MarkForDeletionAndRestart);
    }

    /// <summary>
    /// Shared pipeline for the three delete variants, in this order: validate, build, log, execute,
    /// audit, resolve. It maps exceptions to the same codes and messages as the copy path.
    /// </summary>
    private async Task<List<DeleteResult>> ExecuteDeleteOperationAsync(
        List<DeleteItem> items,
        Func<List<DeleteItem>, string> buildCommand,
        DeleteOperationType operationType)
    {
        // Validation runs before the try, so argument exceptions reach the caller unchanged.
        ValidateItems(items);

        try
        {
            var command = buildCommand(items);
            LogDeleteExecution(operationType, items.Count);
            // A fresh options instance is built per call with the same name and icon as the copy
            // path.
            var result = await _sudoPromptExecutor.ExecAsync(command, CreateSudoOptions(), CancellationToken.None);
            // Auditing happens before resolving and uses the coarse test of exit code 0 plus empty
            // stderr. For plain deletes, the audit Success flag can therefore differ from the
            // per-item outcome the parser later returns.
            AuditDeleteOperation(items, result, operationType);

            return ResolveDeleteResults(items, result, operationType);
        }
        catch (InvalidOperationException ex) when (ex.Message.Contains(UserDidNotGrantPermissionMessage))
        {
            LogUserDenied(operationType, ex);

            return CreateDeleteFailureResult(
                items,
                FileSystemErrorCode.ElevationFailed.ToString(),
                UserDeniedElevationRequestMessage);
        }
        catch (InvalidOperationException ex)
        {
            LogInvalidOperation(operationType, ex);

            return CreateDeleteFailureResult(
                items,
                FileSystemErrorCode.ElevationFailed.ToString(),
                ex.Message);
        }
        catch (TimeoutException ex)
        {
            LogTimeout(operationType, ex);

            return CreateDeleteFailureResult(
                items,
                FileSystemErrorCode.OperationTimeout.ToString(),
                ElevatedOperationTimedOutMessage);
        }
        catch (IOException ex)
        {
            LogIoError(operationType, ex);

            return CreateDeleteFailureResult(
                items,
                FileSystemErrorCode.UnknownError.ToString(),
                ex.Message);
        }
    }

    /// <summary>
    /// A null list gives ArgumentNullException and an empty list gives ArgumentException with the
    /// shared message.
    /// </summary>
    private static void ValidateItems(List<DeleteItem> items)
    {
        ArgumentNullException.ThrowIfNull(items);

        if (items.Count == 0)
        {
            throw new ArgumentException(EmptyItemsErrorMessage, nameof(items));
        }
    }

    /// <summary>
    /// Returns the same prompt name and icon used for elevated copies.
    /// </summary>
    private static SudoOptions CreateSudoOptions()
    {
        return new SudoOptions
        {
            Name = SudoPromptName,
            Icns = SudoPromptIconPath
        };
    }

    /// <summary>
    /// The ?? operator falls through only on null, so an empty USERNAME value is returned as is and
    /// USER is not consulted.
    /// </summary>
    private string GetCurrentUser()
    {
        return _environmentWrapper.GetEnvironmentVariable(UsernameEnvironmentVariable)
               ?? _environmentWrapper.GetEnvironmentVariable(UserEnvironmentVariable)
               ?? string.Empty;
    }

    /// <summary>
    /// Writes one security-audit warning per item path, with wording chosen by operation type.
    /// User, stdout, stderr and success are computed once and shared by every line.
    /// </summary>
    private void AuditDeleteOperation(
        List<DeleteItem> items,
        SudoResult result,
        DeleteOperationType operationType)
    {
        var user = GetCurrentUser();
        // Success needs both exit code 0 and empty stderr. For example, exit code 0 with stderr
        // "warning" is logged as Success false.
        var success = result.ExitCode == 0 && string.IsNullOrEmpty(result.Stderr);
        // Null or empty output streams are logged as the literal "None" so the audit fields are
        // never blank.
        var stdout = string.IsNullOrEmpty(result.Stdout) ? "None" : result.Stdout;
        var stderr = string.IsNullOrEmpty(result.Stderr) ? "None" : result.Stderr;
        // Taken once, so every item in a batch carries the same timestamp. The copy path reads the
        // clock per item.
        var timestamp = DateTime.UtcNow;

        // Paths are not deduplicated, so a path listed twice is audited twice.
        foreach (var path in items.Select(item => item.Path))
        {
            switch (operationType)
            {
                case DeleteOperationType.Delete:
                    _logger.LogWarning(
                        "SECURITY_AUDIT: Elevated DELETE on {Path} - Success: {Success}, Stdout: {Stdout}, Error: {Error}, User: {User}, Timestamp: {Timestamp}",
                        path,
                        success,
                        stdout,
                        stderr,
                        user,
                        timestamp);
                    break;

                case DeleteOperationType.MarkForDeletionOnReboot:
                    _logger.LogWarning(
                        "SECURITY_AUDIT: Elevated MARK_FOR_DELETION on {Path} - Success: {Success}, Stdout: {Stdout}, Error: {Error}, User: {User}, Timestamp: {Timestamp}",
                        path,
                        success,
                        stdout,
                        stderr,
                        user,
                        timestamp);
                    break;

                case DeleteOperationType.MarkForDeletionAndRestart:
                    _logger.LogWarning(
                        "SECURITY_AUDIT: Elevated MARK_FOR_DELETION_AND_RESTART on {Path} - Success: {Success}, Stdout: {Stdout}, Error: {Error}, User: {User}, Timestamp: {Timestamp}",
                        path,
                        success,
                        stdout,
                        stderr,
                        user,
                        timestamp);
                    break;
                default:
                    // Reached only for a value outside the three enum members. This exception is
                    // not among the types caught in ExecuteDeleteOperationAsync, so it would
                    // propagate.
                    throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
            }
        }
    }

    /// <summary>
    /// Plain deletes first try the parser on stdout, passing the items and stderr. If it reports
    /// success, its per-item results are returned whatever the exit code. Otherwise, or for the
    /// mark-for-deletion variants, the outcome is all-or-nothing across the batch.
    /// </summary>
    private List<DeleteResult> ResolveDeleteResults(
        List<DeleteItem> items,
        SudoResult result,
        DeleteOperationType operationType)
    {
        if (operationType == DeleteOperationType.Delete &&
            ElevatedDeleteStatusParser.TryParsePerItemResults(result.Stdout, items, result.Stderr, out var parsedResults))
        {
            // A failure is logged only when at least one parsed item failed; a fully successful
            // parse logs nothing here.
            if (parsedResults.Any(r => !r.Success))
            {
                LogDeleteFailure(operationType, result.ExitCode, result.Stderr);
            }

            return parsedResults;
        }

        // Exit code 0 with any stderr text is treated as failure. For example, exit code 0 with
        // stderr "x" marks every item failed with "Elevated operation failed: x".
        if (result.ExitCode == 0 && string.IsNullOrEmpty(result.Stderr))
        {
            return CreateSuccessfulDeleteResult(items);
        }

        LogDeleteFailure(operationType, result.ExitCode, result.Stderr);

        return CreateDeleteFailureResult(
            items,
            FileSystemErrorCode.ElevationFailed.ToString(),
            $"Elevated operation failed: {result.Stderr}");
    }

    /// <summary>
    /// Yields one successful result per input item, in input order, with a null error.
    /// </summary>
    private static List<DeleteResult> CreateSuccessfulDeleteResult(List<DeleteItem> items)
    {
        return items.Select(item => new DeleteResult
        {
            Path = item.Path,
            Success = true,
            Error = null
        }).ToList();
    }

    /// <summary>
    /// Every item gets the same code and message, one result per input item in input order.
    /// </summary>
    private static List<DeleteResult> CreateDeleteFailureResult(
        List<DeleteItem> items,
        string code,
        string message)
    {
        return items.Select(item => new DeleteResult
        {
            Path = item.Path,
            Success = false,
            Error = new ErrorInfo
            {
                Code = code,
                Message = message
            }
        }).ToList();
    }

    /// <summary>
    /// Picks the start-of-operation log text by operation type. It is called inside the try, so an
    /// unknown type throws ArgumentOutOfRangeException out of the pipeline.
    /// </summary>
    private void LogDeleteExecution(DeleteOperationType operationType, int count)
    {
        switch (operationType)
        {
            case DeleteOperationType.Delete:
                _logger.LogInformation(
                    "Executing elevated delete for {Count} items",
                    count);
                break;
            case DeleteOperationType.MarkForDeletionOnReboot:
                _logger.LogInformation(
                    "Executing elevated mark-for-deletion-on-reboot for {Count} items",
                    count);
                break;
            case DeleteOperationType.MarkForDeletionAndRestart:
                _logger.LogInformation(
                    "Executing elevated mark-for-deletion+restart for {Count} items via sudoPrompt",
                    count);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
        }
    }

    /// <summary>
    /// Error-level log used both when parsed per-item results contain a failure and when the
    /// all-or-nothing check fails.
    /// </summary>
    private void LogDeleteFailure(DeleteOperationType operationType, int exitCode, string? stderr)
    {
        switch (operationType)
        {
            case DeleteOperationType.Delete:
                _logger.LogError(
                    "Elevated delete failed with exit code {ExitCode}: {Stderr}",
                    exitCode,
                    stderr);
                break;
            case DeleteOperationType.MarkForDeletionOnReboot:
                _logger.LogError(
                    "Elevated mark-for-deletion failed with exit code {ExitCode}: {Stderr}",
                    exitCode,
                    stderr);
                break;
            case DeleteOperationType.MarkForDeletionAndRestart:
                _logger.LogError(
                    "Elevated mark-for-deletion+restart failed with exit code {ExitCode}: {Stderr}",
                    exitCode,
                    stderr);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
        }
    }

    /// <summary>
    /// Plain deletes reuse the shared denial message constant; the two mark-for-deletion variants
    /// log their own wording.
    /// </summary>
    private void LogUserDenied(DeleteOperationType operationType, Exception ex)
    {
        switch (operationType)
        {
            case DeleteOperationType.Delete:
                _logger.LogWarning(ex, "{Message}", UserDeniedElevationRequestMessage);
                break;
            case DeleteOperationType.MarkForDeletionOnReboot:
                _logger.LogWarning(
                    ex,
                    "User denied elevation request for mark-for-deletion-on-reboot");
                break;
            case DeleteOperationType.MarkForDeletionAndRestart:
                _logger.LogWarning(
                    ex,
                    "User denied elevation request for mark-for-deletion+restart");
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
        }
    }

    /// <summary>
    /// Deletes log invalid operations at Warning level, while the copy path logs them at Error.
    /// </summary>
    private void LogInvalidOperation(DeleteOperationType operationType, Exception ex)
    {
        switch (operationType)
        {
            case DeleteOperationType.Delete:
                _logger.LogWarning(
                    ex,
                    "Elevated delete operation failed: invalid operation");
                break;
            case DeleteOperationType.MarkForDeletionOnReboot:
                _logger.LogWarning(
                    ex,
                    "Elevated mark-for-deletion operation failed: invalid operation");
                break;
            case DeleteOperationType.MarkForDeletionAndRestart:
                _logger.LogWarning(
                    ex,
                    "Elevated mark-for-deletion+restart operation failed: invalid operation");
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
        }
    }

    /// <summary>
    /// Timeouts for deletes are logged at Warning level, with the exception attached.
    /// </summary>
    private void LogTimeout(DeleteOperationType operationType, Exception ex)
    {
        switch (operationType)
        {
            case DeleteOperationType.Delete:
                _logger.LogWarning(
                    ex,
                    "Elevated delete operation timed out");
                break;
            case DeleteOperationType.MarkForDeletionOnReboot:
                _logger.LogWarning(
                    ex,
                    "Elevated mark-for-deletion operation timed out");
                break;
            case DeleteOperationType.MarkForDeletionAndRestart:
                _logger.LogWarning(
                    ex,
                    "Elevated mark-for-deletion+restart operation timed out");
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
        }
    }

    /// <summary>
    /// I/O failures are logged at Error level for every delete variant.
    /// </summary>
    private void LogIoError(DeleteOperationType operationType, Exception ex)
    {
        switch (operationType)
        {
            case DeleteOperationType.Delete:
                _logger.LogError(
                    ex,
                    "I/O error during elevated delete operation");
                break;
            case DeleteOperationType.MarkForDeletionOnReboot:
                _logger.LogError(
                    ex,
                    "I/O error during elevated mark-for-deletion operation");
                break;
            case DeleteOperationType.MarkForDeletionAndRestart:
                _logger.LogError(
                    ex,
                    "I/O error during elevated mark-for-deletion+restart");
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null);
        }
    }

    /// <summary>
    /// Private selector that chooses log wording and decides whether per-item stdout parsing is
    /// attempted; it is never exposed to callers.
    /// </summary>
    private enum DeleteOperationType
    {
        Delete,
        MarkForDeletionOnReboot,
        MarkForDeletionAndRestart
    }
}
