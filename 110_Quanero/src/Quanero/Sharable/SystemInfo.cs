/*
 * Collects the platform, machine id, CPU architecture and OS version once at construction. The
 * platform is fixed to MAC, so the process helper factory hands out the Mac helper for this info.
 */
#region

using System;
using System.Runtime.InteropServices;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;

#endregion

namespace Quanero.Sharable;

using DeviceId;


public partial class SystemInfo : ISystemInfo
{
    public SystemInfo()
    {
        Platform = PLATFORM.MAC;
        MachineId = GetMachineId();

        CpuArchitecture = GetCpuArchitecture();

        OsVersion = GetOsVersion();
    }

    public PLATFORM Platform { get; }
    public string MachineId { get; }

    public CPU_ARCH CpuArchitecture { get; }

    public string OsVersion { get; }


    private static string GetOsVersion()
    {
        var environmentOsVersion = Environment.OSVersion;

        // Version.ToString lists only the components the version defines.
        return environmentOsVersion.Version.ToString();
    }

    private static CPU_ARCH GetCpuArchitecture()
    {
        // Reports the operating system's architecture, not the architecture of the current
        // process.
        var architecture = RuntimeInformation.OSArchitecture;

        switch (architecture)
        {
            case Architecture.X86:
                return CPU_ARCH.INTEL;
            case Architecture.X64:
                return CPU_ARCH.INTEL64;
            case Architecture.Arm:
                return CPU_ARCH.ARM;
            case Architecture.Arm64:
                return CPU_ARCH.ARM64;
            // Any other architecture throws, which makes the constructor itself throw.
            default:
                throw new NotSupportedException("Cpu Architecture Not Supported");
        }
    }
}
