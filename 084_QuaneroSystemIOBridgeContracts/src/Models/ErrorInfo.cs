/*
 * Carries an error as a required code paired with a readable message.
 */
namespace Quanero.SystemIOBridge.Contracts.Models;

public record ErrorInfo
{
    public required string Code { get; init; }
    public required string Message { get; init; }
}
