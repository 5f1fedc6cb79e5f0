namespace Quanero.IpcClient.Interface;

public interface IMfepCleanupHelper
{
    /// <summary>
    /// Performs mfep cleanup. It will first try to kill the mfep process. If it fails, it will try to perform cleanup via gRPC.
    /// </summary>
    Task<bool> PerformMFEPCleanup();
}
