/*
 * Declares folder path lookups from the Windows and the macOS folder enums.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IPathHelper
{
    string GetFolderPath(WinFolder winFolder);
    string GetFolderPath(MacFolder macFolder);
}
