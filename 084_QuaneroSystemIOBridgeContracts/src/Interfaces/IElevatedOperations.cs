using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Contracts.Interfaces;

/// <summary>
/// Interface for AOT-safe elevated operations (copy/delete) that don't require Akka.NET
/// </summary>
public interface IElevatedOperations
{
    /// <summary>
    /// Copies files/directories with elevation (Robocopy/xcopy)
    /// </summary>
    /// <param name="items">List of copy items</param>
    /// <returns>List of copy results</returns>
    Task<List<CopyResult>> CopyWithElevation(List<CopyItem> items);

    /// <summary>
    /// Deletes files/directories with elevation (CMD)
    /// </summary>
    /// <param name="items">List of delete items</param>
    /// <returns>List of delete results</returns>
    Task<List<DeleteResult>> DeleteWithElevation(List<DeleteItem> items);

    /// <summary>
    /// Marks items for deletion on reboot using MoveFileEx
    /// </summary>
    /// <param name="items">List of items to mark</param>
    /// <returns>List of delete results</returns>
    Task<List<DeleteResult>> MarkForDeletionOnReboot(List<DeleteItem> items);

    /// <summary>
    /// Marks items for deletion and schedules restart
    /// </summary>
    /// <param name="items">List of items to mark</param>
    /// <returns>List of delete results</returns>
    Task<List<DeleteResult>> MarkForDeletionAndRestart(List<DeleteItem> items);
}
