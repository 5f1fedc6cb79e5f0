namespace Quanero.ConnectService.Abstract;

/// <summary>
/// The result pairs an optional Error with a SkippedFiles list, returned together.
/// </summary>
public interface IFontCleanupHelper
{
    (Exception? Error, List<string> SkippedFiles) UnregisterFontsForAllUsers();
}
