using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Services;

/// <summary>
/// Windows file services: the system-file-protection check (sfc.dll) and delete-on-reboot
/// scheduling (MoveFileEx with MOVEFILE_DELAY_UNTIL_REBOOT).
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsNativeFileService : IWindowsNativeFileService
{
    /// <summary>
    /// MOVEFILE_DELAY_UNTIL_REBOOT; with a null new name the file is deleted at the next boot
    /// instead of moved.
    /// </summary>
    private const int MoveFileDelayUntilReboot = 0x4;

    public bool IsFileProtected(string fullPath) => SfcIsFileProtected(IntPtr.Zero, fullPath);

    /// <summary>
    /// False when the request could not be recorded; SetLastError keeps the Win32 error for
    /// Marshal.GetLastWin32Error.
    /// </summary>
    public bool ScheduleFileDeleteOnNextReboot(string existingFileName) =>
        MoveFileEx(existingFileName, null, MoveFileDelayUntilReboot);

    [DllImport("sfc.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool SfcIsFileProtected(IntPtr rpcHandle, string protFileName);

    [DllImport("kernel32.dll", EntryPoint = "MoveFileExW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool MoveFileEx(string existingFileName, string? newFileName, int flags);
}
