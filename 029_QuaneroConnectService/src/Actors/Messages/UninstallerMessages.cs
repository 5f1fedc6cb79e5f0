/*
 * Uninstallation request record and its completion reply, whose two constructors set IsSuccess and
 * ErrorCode together.
 */
using Quanero.ConnectService.Constants;

namespace Quanero.ConnectService.Actors.Messages;

public static class UninstallerMessages
{
    public sealed record RequestUninstallation();

    public sealed record ResponseUninstallationFinish
    {
        public bool IsSuccess { get; init; }
        public int ErrorCode { get; init; }

        /// <summary>
        /// Reports success with UninstallerExitCodes.Success, which is 0.
        /// </summary>
        public ResponseUninstallationFinish()
        {
            IsSuccess = true;
            ErrorCode = UninstallerExitCodes.Success;
        }

        /// <summary>
        /// Any code passed here, including 0, yields IsSuccess false.
        /// </summary>
        public ResponseUninstallationFinish(int errorCode)
        {
            IsSuccess = false;
            ErrorCode = errorCode;
        }
    }
}
