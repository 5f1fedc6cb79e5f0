/*
 * Declares two lookups for an ApplicationFolder value: its folder path and its relative path.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IApplicationPathHelper
{
    string GetFolder(ApplicationFolder applicationFolder);
    string GetRelativePath(ApplicationFolder applicationFolder);
}
