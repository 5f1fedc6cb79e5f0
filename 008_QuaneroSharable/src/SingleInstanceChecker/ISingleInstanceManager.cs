/*
 * Checks for another running instance for an InstanceScope and a byte application mode, and starts
 * or stops single-instance management; stopping takes no scope or mode.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.SingleInstanceChecker;

public interface ISingleInstanceManager
{
    bool CheckIfOtherInstanceRunning(InstanceScope scope, byte applicationMode);
    void StartManagingSingleInstance(InstanceScope scope, byte applicationMode);
    void StopManagingSingleInstance();
}
