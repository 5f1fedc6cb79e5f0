/*
 * Builds the shared analytics context that goes with events by combining the optional signed-in
 * user details with build, system and installation facts into one snapshot. The snapshot is built
 * lazily on the first CreateSnapshot call and reused until SetUserContext or ClearUserContext
 * discards it. User changes therefore show up on the next call, while system and build values are
 * read once per cache cycle. The anonymous session id is process-wide and shared by every
 * instance.
 */
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Analytics.Core;

public sealed class AnalyticsContextService : IAnalyticsContextService
{
    private readonly ISystemInfo _systemInfo;
    private readonly IBuildInfo _buildInfo;
    private readonly IInstallationInfo installationInfo;

    /// <summary>
    /// Being static, it is created once per process, so every instance and every snapshot reports
    /// the same anonymous session id, even after the user context is cleared.
    /// </summary>
    private readonly static string _sessionId = Guid.NewGuid().ToString();

    private AnalyticsUserContext? _userContext;
    /// <summary>
    /// Holds the last built snapshot; null means the next CreateSnapshot call must rebuild it.
    /// </summary>
    private AnalyticsContextSnapshot? _cachedSnapshot;

    public AnalyticsContextService(ISystemInfo systemInfo,
        IBuildInfo buildInfo,
        IInstallationInfo installationInfo)
    {
        _systemInfo = systemInfo;
        _buildInfo = buildInfo;
        this.installationInfo = installationInfo;
    }

    /// <inheritdoc/>
    public void SetUserContext(AnalyticsUserContext userContext)
    {
        _userContext = userContext;
        // Dropping the cached snapshot makes the next CreateSnapshot pick up the new user fields;
        // without this the previous user would keep being reported.
        _cachedSnapshot = null;
    }

    /// <inheritdoc/>
    public void ClearUserContext()
    {
        _userContext = null;
        _cachedSnapshot = null;
    }

    public AnalyticsContextSnapshot CreateSnapshot()
    {
        // The same instance is returned to every caller until the cache is invalidated, so callers
        // share one snapshot object.
        if (_cachedSnapshot is not null)
            return _cachedSnapshot;

        // Without a user context every user field is null, both trial flags fall back to false and
        // the organization count falls back to 0, while build and system values are filled
        // regardless. OperatingSystem joins the lowercased platform and the version with a space;
        // for example, a platform value Linux with OsVersion 6.1 gives "linux 6.1".
        _cachedSnapshot = new AnalyticsContextSnapshot
        {
            GlobalUserId = _userContext?.GlobalUserId,
            GlobalCustomerId = _userContext?.GlobalCustomerId,
            UserEmail = _userContext?.UserEmail,
            UniqueUserId = _userContext?.UniqueUserId,
            IsTrialUser = _userContext?.IsTrialUser ?? false,
            AssociatedOrganizationsCount = _userContext?.AssociatedOrganizationsCount ?? 0,
            UserRole = _userContext?.UserRole,
            OAuthId = _userContext?.OAuthId,
            AnonymousSessionId = _sessionId,
            OrganizationName = _userContext?.OrganizationName,
            IsTrialCompany = _userContext?.IsTrialCompany ?? false,
            AppName = _buildInfo.AppName,
            AppVersion = _buildInfo.AppVersion.ToString(),
            Environment = _buildInfo.Environment.ToString().ToLowerInvariant(),
            DeviceId = _systemInfo.MachineId,
            OperatingSystem = $"{_systemInfo.Platform.ToString().ToLowerInvariant()} {_systemInfo.OsVersion}",
            OsVersion = _systemInfo.OsVersion,
            Architecture = _systemInfo.CpuArchitecture.ToString().ToLowerInvariant(),
            Platform = _systemInfo.Platform.ToString().ToLowerInvariant(),
            UserInstallationId=installationInfo.UserInstallationId,
            CpuType = MapCpuType(_systemInfo.CpuArchitecture)
        };

        return _cachedSnapshot;
    }

    /// <summary>
    /// Collapses the architecture into a family: X64 and X86 both give "intel", Arm and Arm64 both
    /// give "arm", and any other value gives "unknown".
    /// </summary>
    private static string MapCpuType(CpuArch cpuArch) => cpuArch switch
    {
        CpuArch.X64 or CpuArch.X86 => "intel",
        CpuArch.Arm or CpuArch.Arm64 => "arm",
        _ => "unknown"
    };
}
