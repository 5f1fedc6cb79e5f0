namespace Quanero.Sharable.Common.DataModal.Configurations.Application;

/// <summary>
/// "MfepCleanup" section: how long to wait for the MFEP process to exit after it was told to.
/// </summary>
public class MfepCleanupConfigOptions
{
    public int TimeToWaitForProcessToExitInMs { get; set; } = 5000;
}
