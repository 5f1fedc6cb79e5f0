/*
 * Contract for the MFEP gRPC client: package install, plist creation, plugin actions and uninstall
 * cleanup, plus the access-token request inherited from the base contract.
 */
using MFEPGrpcServices;

namespace Quanero.IpcClient.Interface;

public interface IMFEPClient : IBaseGrpcClient
{
    Task<ResponseInstallPkg> InstallPkg(RequestInstallPkg msg);
    Task<CreatePlistResponse> CreatePlist(RequestCreatePlist msg);
    Task<PluginActionResponse> PerformActionOnPlugin(RequestPluginAction msg);
    Task<ResponseUninstallationCleanup> PerformUninstallationCleanup(RequestUninstallationCleanup msg);
}
