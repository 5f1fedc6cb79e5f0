/*
 * Declares checking whether a file is protected and scheduling a file for deletion at the next
 * reboot.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IWindowsNativeFileService
{
    bool IsFileProtected(string fullPath);

    bool ScheduleFileDeleteOnNextReboot(string existingFileName);
}
