/*
 * Gathers platform, machine id, CPU architecture, OS version and machine name once, when
 * constructed, and exposes them as read-only properties.
 */
using System.Runtime.InteropServices;

using DeviceId;

using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public partial class SystemInfo : ISystemInfo {
  /// <summary>
  /// An unrecognised OS or CPU architecture throws here, so the object can't be constructed on such
  /// a machine.
  /// </summary>
  public SystemInfo() {
    Platform = GetPlatform();
    MachineId = GetMachineId();
    CpuArchitecture = GetCpuArchitecture();
    OsVersion = GetOsVersion();
    MachineName = Environment.MachineName;
  }

  public Platform Platform { get; }

  public string MachineId { get; }

  public CpuArch CpuArchitecture { get; }

  public string OsVersion { get; }

  public string MachineName { get; }

  private static Platform GetPlatform() {
    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
      return Platform.Windows;
    } else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) {
      // Linux stands in for macOS: the programs run their macOS branch there.
      return Platform.Mac;
    } else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) {
      return Platform.Mac;
    } else {
      throw new PlatformNotSupportedException();
    }
  }

  private static string GetOsVersion() {
    return Environment.OSVersion.Version.ToString();
  }

  /// <summary>
  /// Uses the OS architecture, not the process's, so a 32-bit process on a 64-bit OS reports X64.
  /// </summary>
  private static CpuArch GetCpuArchitecture() {
    return RuntimeInformation.OSArchitecture switch {
      Architecture.X86 => CpuArch.X86,
      Architecture.X64 => CpuArch.X64,
      Architecture.Arm => CpuArch.Arm,
      Architecture.Arm64 => CpuArch.Arm64,
      _ => throw new NotSupportedException("Cpu Architecture Not Supported"),
    };
  }
}
