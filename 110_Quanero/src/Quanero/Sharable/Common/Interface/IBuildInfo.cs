/*
 * Describes a build as read-only properties: environment, version, two name strings and a build
 * type.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.Common.Interface
{
    public interface IBuildInfo
    {
        ENVIRONMENT Environment { get; }

        string Version { get; }

        string Name { get; }

        string ApplicationName { get; }

        BUILD_TYPE BuildType { get; }
    }
}
