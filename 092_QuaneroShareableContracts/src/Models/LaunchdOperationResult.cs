/*
 * Carries a launchd operation's outcome: Ok sets Success true with no Error, and Fail pairs false
 * with the given exception.
 */
namespace Quanero.Shareable.Contracts.Models;

public record LaunchdOperationResult(bool Success, Exception? Error = null)
{
    public static LaunchdOperationResult Ok() => new(true);
    public static LaunchdOperationResult Fail(Exception error) => new(false, error);
    
    public void Deconstruct(out bool Success, out Exception? Error)
    {
        Success = this.Success;
        Error = this.Error;
    }
}
