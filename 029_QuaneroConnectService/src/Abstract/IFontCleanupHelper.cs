namespace Quanero.ConnectService.Abstract;

/// <summary>
/// The result pairs an optional exception with the list of paths left, returned together.
/// </summary>
public interface IFontCleanupHelper
{
    (Exception? exception, List<string> pathsLeft) UnregisterFontsForAllUsers();
}
