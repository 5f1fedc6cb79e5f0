/*
 * Describes a launchd job by its label, its plist path and its user or system scope.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface ILaunchdServiceDescriptor
{
    string Label { get; }
    string PlistPath { get; }
    LaunchdServiceScope Scope { get; }
   
}
