/*
 * Exposes read-only machine facts: the platform, the id, the name, the OS version and the CPU
 * architecture.
 */
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface ISystemInfo
{
    Platform Platform { get; }
    string MachineId { get; }
    string MachineName { get; }
    string OsVersion { get; }
    CpuArch CpuArchitecture { get; }
}
