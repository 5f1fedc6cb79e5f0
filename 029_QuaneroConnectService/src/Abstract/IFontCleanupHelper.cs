namespace Quanero.ConnectService.Abstract;

/// <summary>
/// The result pairs an optional Error with a SkippedFiles list, returned together.
/// </summary>
public interface IFontCleanupHelper
{
    (Exception? exception, List<string> pathsLeft) UnregisterFontsForAllUsers();
}
