/*
 * Result record whose exit code, stdout and stderr must all be set at creation.
 */
namespace Quanero.SudoPrompt.Contracts.Models;

public record SudoResult
{
    public required int ExitCode { get; init; }
    public required string Stdout { get; init; }
    public required string Stderr { get; init; }
}
