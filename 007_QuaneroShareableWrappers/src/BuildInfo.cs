using System.Reflection;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class BuildInfo : IBuildInfo
{
    /// <summary>
    /// Gets the current build environment (Development or Production).
    /// </summary>
    public BuildEnvironment Environment { get; } = GetEnvironment();

    public Version? AppVersion { get; } = GetAppVersion();

    public string AppName { get; } = "Vallania Connect Plus";

    private static BuildEnvironment GetEnvironment()
    {
#if DEBUG
        return BuildEnvironment.Development;
#else
        return BuildEnvironment.Production;
#endif
    }

    private static Version? GetAppVersion() => Assembly.GetEntryAssembly()?.GetName().Version ?? new Version("0.0.0.0");
}
