using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.SudoPrompt.Core;

/// <summary>
/// Base class for SudoPrompt executors that provides the SDK-aligned API:
/// <see cref="ExecAsync"/> for Task-based execution and
/// <see cref="Exec"/> for callback-based execution.
/// </summary>
public abstract class BaseSudoPromptExecutor : ISudoPromptExecutor
{
    /// <summary>
    /// Dependencies are stored as given; null arguments are not checked here.
    /// </summary>
    protected BaseSudoPromptExecutor(
        IFileSystemHelper fileSystemHelper,
        IPathHelper pathHelper,
        ISudoInputValidator inputValidator)
    {
        FileSystemHelper = fileSystemHelper;
        PathHelper = pathHelper;
        InputValidator = inputValidator;
    }

    protected IFileSystemHelper FileSystemHelper { get; }
    protected IPathHelper PathHelper { get; }
    private ISudoInputValidator InputValidator { get; }

    /// <summary>
    /// Executes a command with elevated (administrator) privileges and returns a Task.
    /// </summary>
    /// <param name="command">The non-privileged command to be run.</param>
    /// <param name="options">Custom options for the prompt.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>A task that returns the result of the elevated command.</returns>
    public async Task<SudoResult> ExecAsync(
        string command,
        SudoOptions? options = null,
        CancellationToken cancellationToken = default)
    {
        // The command is checked before the options, so an invalid command throws without reading
        // the process name for a default Name.
        InputValidator.ValidateCommand(command);
        options ??= new SudoOptions();
        // The result is reassigned because validation can return a new options record carrying a
        // default Name.
        options = InputValidator.ValidateAndApplyDefaults(options);

        return await ExecuteElevatedAsync(command, options, cancellationToken);
    }

    /// <summary>
    /// Executes a command with elevated (administrator) privileges and invokes a callback.
    /// </summary>
    /// <param name="command">The non-privileged command to be run.</param>
    /// <param name="options">Custom options for the prompt.</param>
    /// <param name="callback">A callback function that receives the error (or null), stdout, and stderr.</param>
    public void Exec(string command, SudoOptions? options, Action<Exception?, string?, string?> callback)
    {
        // Only a null callback throws to the caller. Validation and execution errors are reported
        // through the callback instead.
        ArgumentNullException.ThrowIfNull(callback);

        // The work is not awaited and takes no cancellation token. The callback runs on a
        // thread-pool thread after Exec has returned.
        _ = Task.Run(async () =>
        {
            try
            {
                var result = await ExecAsync(command, options);
                callback(null, result.Stdout, result.Stderr);
            }
            catch (Exception ex)
            {
                callback(ex, null, null);
            }
        });
    }

    /// <summary>
    /// Executes a command with elevated privileges respecting both options and cancellation.
    /// </summary>
    protected abstract Task<SudoResult> ExecuteElevatedAsync(
        string command,
        SudoOptions options,
        CancellationToken cancellationToken);
}
