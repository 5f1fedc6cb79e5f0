/*
 * Stops the MFEP process, falling back to asking MFEP over gRPC to clean itself up. Killing the
 * process by name comes first, and if that returns true the job is done. Otherwise the gRPC
 * cleanup call runs. Unless that call reports an error code or is unimplemented, the result comes
 * from waiting a configured time and then checking that the process is gone.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.DataModal.Configurations.Application;
using Quanero.Sharable.Common.Interface;
using MFEPGrpcServices;
using static MFEPGrpcServices.Cleanup;

namespace Quanero.IpcClient;

public class MfepCleanupHelper : IMfepCleanupHelper
{
    private readonly IQuaneroProcessHelper processHelper;
    private readonly IMFEPClient mfepClient;
    private readonly IApplicationComponentProvider applicationComponentProvider;
    private readonly ILogger<MfepCleanupHelper> logger;
    private readonly MfepCleanupConfigOptions config;
    public MfepCleanupHelper(IQuaneroProcessHelper processHelper, IMFEPClient mfepClient, IApplicationComponentProvider applicationComponentProvider, IAppConfigManager appConfigManager, ILogger<MfepCleanupHelper> logger)
    {
        this.processHelper = processHelper;
        this.mfepClient = mfepClient;
        this.applicationComponentProvider = applicationComponentProvider;
        this.logger = logger;
        config = appConfigManager.GetMfepCleanupConfigOptions();
    }

    public async Task<bool> PerformMFEPCleanup()
    {
        string mfepProcessName = applicationComponentProvider.GetComponentInfo(ApplicationComponent.MFEP).ProcessName;
        // An empty user name is passed to the process helper; a failed kill, including one that
        // throws, comes back as false and leads to the gRPC path.
        bool isMfepKilled = TryToKillProcess(mfepProcessName, String.Empty);

        if (isMfepKilled)
        {
            return true;
        }

        try
        {
            var msg = await mfepClient.PerformUninstallationCleanup(new RequestUninstallationCleanup());

            // Any non-zero error code counts as failure, and the wait-and-check step is skipped.
            if (msg.ErrorCode != 0)
            {
                logger.LogError("Exception while performing mfep uninstallation cleanup with message: {ErrorMessage}", msg.ErrorMessage);
                return false;
            }
        }
        catch (RpcException rpcEx)
        {
            // An MFEP that does not implement the cleanup call is treated as success without
            // waiting.
            if (rpcEx.StatusCode == StatusCode.Unimplemented)
            {
                return true;
            }
            logger.LogWarning(rpcEx, "RpcException while performing mfep uninstallation cleanup");
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Exception while performing mfep uninstallation cleanup");
        }

        // This is reached after a successful reply or after a logged exception, so a failed call
        // can still end in success if the process has exited. For example, with a 3000 ms setting
        // the process is checked once after 3 seconds.
        return await WaitForProcessToBeKilledAndVerfiy(mfepProcessName, String.Empty, config.TimeToWaitForProcessToExitInMs);
    }

    private bool TryToKillProcess(string processName, string userName)
    {
        try
        {
            return processHelper.KillProcessWithName(processName, userName);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error while killing process with name {ProcessName}", processName);
            return false;
        }
    }

    private async Task<bool> WaitForProcessToBeKilledAndVerfiy(string processName, string userName, int timeToWait)
    {
        await Task.Delay(timeToWait);

        return !processHelper.CheckIfProcessWithGivenNameIsRunning(processName, userName);
    }
}
