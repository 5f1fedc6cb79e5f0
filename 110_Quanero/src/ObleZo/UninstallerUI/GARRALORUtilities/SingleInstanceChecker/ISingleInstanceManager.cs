/*
 * Declares paired start and stop calls for single-instance handling, where start takes a user or
 * system scope.
 */
using Quanero.Sharable.Common.Enums;

namespace ObleZo.UninstallerUI.GARRALORUtilities.SingleInstanceChecker
{
    public interface ISingleInstanceManager
    {
        void StartManagingSingleInstance(InstanceScope scope);

        void StopManagingSingleInstance();
    }
}
