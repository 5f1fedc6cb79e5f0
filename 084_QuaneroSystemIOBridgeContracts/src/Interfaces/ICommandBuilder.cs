using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Service for building elevated commands (Robocopy/CMD)
/// </summary>
public interface ICommandBuilder
{
    /// <summary>
    /// Builds a command for copying files using Robocopy
    /// </summary>
    /// <param name="items">List of items to copy</param>
    /// <returns>Robocopy command string</returns>
    string BuildCopyCommand(List<CopyItem> items);

    /// <summary>
    /// Builds a command for deleting files using CMD
    /// </summary>
    /// <param name="items">List of items to delete</param>
    /// <returns>CMD command string</returns>
    string BuildDeleteCommand(List<DeleteItem> items);

    /// <summary>
    /// Builds a command for marking items for deletion on reboot
    /// </summary>
    /// <param name="items">List of items to mark for deletion</param>
    /// <param name="restart">If true, restart with delete after reboot</param>
    /// <returns>Command string</returns>
    string BuildMarkForDeletionOnRebootCommand(List<DeleteItem> items, bool restart = false);
}
