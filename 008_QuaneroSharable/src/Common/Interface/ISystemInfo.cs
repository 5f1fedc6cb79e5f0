/*
 * Read-only machine facts: platform, machine id, OS version and CPU architecture, the first and
 * last as enums.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.Common.Interface;

public interface ISystemInfo
{
    PLATFORM Platform { get; }
    string MachineId { get; }
    string OsVersion { get; }
    CPU_ARCH CpuArchitecture { get; }
}
