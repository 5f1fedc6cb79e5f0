/*
 * Read-only description of the running build: environment, version, names, install location and
 * build type, the first and last as enums.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.Common.Interface;

public interface IBuildInfo
{
    ENVIRONMENT Environment { get; }
    string Version { get; }
    string Name { get; }
    string ApplicationName { get; }
    string InstallLocation { get; }
    BUILD_TYPE BuildType { get; }
}
