/*
 * Device, build and user details for logs; device and build values are read-only, while the user,
 * installation and customer identifiers can be set.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Logger.Contracts;

public interface ILogContext
{
    Platform Platform { get; }
    BuildEnvironment Environment { get; }
    string DeviceId { get; }
    string UserInstallationId { get; set; }
    string UserId { get; set; }
    string CustomerId { get; set; }
    System.Version BuildVersion { get; }
    string OsVersion { get; }
    CpuArch CpuArchitecture { get; }
} 
