/*
 * Contract for running a command asynchronously with optional options and cancellation, returning
 * a SudoResult.
 */
using Quanero.SudoPrompt.Contracts.Models;

namespace Quanero.SudoPrompt.Contracts.Interfaces;

public interface ISudoPromptExecutor
{
    Task<SudoResult> ExecAsync(string command, SudoOptions? options = null, CancellationToken cancellationToken = default);
}
