using Quanero.Logger.Contracts;
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Logger.Wrappers;

/// <summary>
/// Represents contextual information about the current application build, environment, device, and user session for
/// logging and diagnostics purposes.
/// </summary>
public class LogContext: ILogContext
{
    /// <summary>
    /// Gets the build environment in which the application is running.
    /// </summary>
    public required BuildEnvironment Environment { get; init; }
    
    /// <summary>
    /// Gets the version of the currently running application build.
    /// </summary>
    public required Version BuildVersion { get; init; }
    
    /// <summary>
    /// Gets the platform on which the application is running.
    /// </summary>
    public required Platform Platform { get; init; }
    
    /// <summary>
    /// Gets the unique identifier for the current device.
    /// </summary>
    public required string DeviceId { get; init; }
    
    /// <summary>
    /// Gets the operating system version of the current device.
    /// </summary>
    public required string OsVersion { get; init; }
    
    /// <summary>
    /// Gets the CPU architecture of the device.
    /// </summary>
    public required CpuArch CpuArchitecture { get; init; }
    
    /// <summary>
    /// Gets or sets the unique identifier for the current user installation.
    /// </summary>
    public string? UserInstallationId { get; set; }
    
    /// <summary>
    /// Gets or sets the unique identifier for the current user.
    /// </summary>
    public string? UserId { get; set; }
    
    /// <summary>
    /// Gets or sets the unique identifier for the current customer.
    /// </summary>
    public string? CustomerId { get; set; }
}
