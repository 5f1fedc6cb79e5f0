/*
 * Exposes read-only build facts: the version, the environment and the application name.
 */
using Quanero.Shareable.Contracts.Enums;
using System;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IBuildInfo
{
    Version AppVersion { get;  }
    BuildEnvironment Environment { get; }
    string AppName { get; }
}
