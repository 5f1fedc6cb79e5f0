/*
 * Options record with init-only name, Icns and optional environment variables, plus a timeout
 * constant of 300 seconds.
 */
namespace Quanero.SudoPrompt.Contracts.Models;

public record SudoOptions
{
    public const int MacDefaultTimeoutSeconds = 5 * 60; // 5 minutes

    public string Name { get; init; } = string.Empty;

    public string Icns { get; init; } = string.Empty;

    public Dictionary<string, string>? Env { get; init; }
}
