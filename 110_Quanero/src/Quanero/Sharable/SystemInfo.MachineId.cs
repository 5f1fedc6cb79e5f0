using DeviceId;

namespace Quanero.Sharable;

public partial class SystemInfo
{
    /// <summary>
    /// Identifies this machine by its name and its wired network adapters' MAC addresses, hashed
    /// into one stable string by DeviceId.
    /// </summary>
    private static string GetMachineId()
    {
        return new DeviceIdBuilder()
            .AddMachineName()
            .AddMacAddress(excludeWireless: true, excludeDockerBridge: true)
            .ToString();
    }
}
