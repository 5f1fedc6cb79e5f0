/*
 * Reports host details as read-only properties: platform, machine identifier, OS version string
 * and CPU architecture.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.Common.Interface
{
    public interface ISystemInfo
    {
        PLATFORM Platform { get; }

        string MachineId { get; }

        string OsVersion { get; }

        CPU_ARCH CpuArchitecture { get; }
    }
}
