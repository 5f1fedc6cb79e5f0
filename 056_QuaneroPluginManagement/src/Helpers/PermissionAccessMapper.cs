using System;
using System.Collections.Generic;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Maps Project Management permission ids to stored font access flags.
/// </summary>
public static class PermissionAccessMapper
{
    /// <summary>
    /// Returns true when the user may activate fonts (any view or full inventory permission).
    /// </summary>
    public static bool HasActivatePermission(int[]? permissionIds) =>
        permissionIds?.Contains(73) == true ||
        permissionIds?.Contains(74) == true ||
        permissionIds?.Contains(75) == true;

    /// <summary>
    /// Returns true when the user may see full inventory scope (full-access font list).
    /// </summary>
    public static bool HasFullInventoryScope(int[]? permissionIds) =>
        permissionIds?.Contains(75) == true;

    /// <summary>
    /// Returns true when full inventory is the only relevant permission (not team or own).
    /// </summary>
    public static bool HasOnlyFullInventoryPermission(int[]? permissionIds) =>
        permissionIds?.Contains(75) == true &&
        permissionIds.Contains(73) == false &&
        permissionIds.Contains(74) == false;

    /// <summary>
    /// Builds the per-font access flags from user permission ids.
    /// </summary>
    public static HashSet<string> GetAccessFromPermissions(int[]? permissionIds)
    {
        // The result always holds exactly one flag. A null array, or one without id 75, gives
        // RESTRICTED_ACCESS even when 73 or 74 grant activation. Flags are compared ordinally, so
        // their case matters.
        if (!HasFullInventoryScope(permissionIds))
        {
            return new HashSet<string>(StringComparer.Ordinal) { "RESTRICTED_ACCESS" };
        }

        return new HashSet<string>(StringComparer.Ordinal) { "FULL_ACCESS" };
    }
}
