using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Configuration for launching and managing an external process.
/// </summary>
/// <param name="ServiceId">The unique identifier for the service.</param>
/// <param name="ExecutablePath">The path to the executable to launch.</param>
/// <param name="Arguments">Optional command-line arguments.</param>
/// <param name="Mode">The process management mode (Child or Detached).</param>
/// <param name="CoolOffPeriod">The time that a process must run before it is considered healthy.</param>
/// <param name="InitialRestartDelay">Initial delay before restart (doubles with each attempt).</param>
/// <param name="MaxRestartDelay">Maximum delay between restart attempts.</param>
/// <param name="MaxRestartAttempts">Maximum number of restart attempts before giving up.</param>
/// <param name="BackoffMultiplier">Backoff multiplier for calculating exponential backoff delay.</param>
/// <param name="ProcessName">Optional process name for identification.</param>
/// <param name="UserName">Optional user name for running under different credentials.</param>
/// <param name="WorkingDirectory">Optional working directory for the process.</param>
/// <param name="CaptureOutput">Whether to capture stdout/stderr and forward to disk logger.</param>
public record ManagedProcessConfig(
    string ServiceId,
    string ExecutablePath,
    IList<string> Arguments,
    ProcessManagementMode Mode,
    TimeSpan CoolOffPeriod,
    TimeSpan InitialRestartDelay,
    TimeSpan MaxRestartDelay,
    int MaxRestartAttempts = 5,
    double BackoffMultiplier = 2.0,
    string? ProcessName = null,
    string? UserName = null,
    string? WorkingDirectory = null,
    bool CaptureOutput = false)
{
    /// <summary>
    /// Creates a default configuration with standard restart policies.
    /// </summary>
    public static ManagedProcessConfig CreateDefault(
        string serviceId,
        string executablePath,
        IList<string>? arguments = null,
        ProcessManagementMode mode = ProcessManagementMode.Child,
        string? workingDirectory = null,
        bool captureStdout = false)
        => new(
            ServiceId: serviceId,
            ExecutablePath: executablePath,
            Arguments: arguments ?? new List<string>(),
            Mode: mode,
            CoolOffPeriod: TimeSpan.FromSeconds(10),
            InitialRestartDelay: TimeSpan.FromSeconds(1),
            MaxRestartDelay: TimeSpan.FromSeconds(60),
            MaxRestartAttempts: 5,
            BackoffMultiplier: 2.0,
            WorkingDirectory: workingDirectory,
            CaptureOutput: captureStdout);
}
