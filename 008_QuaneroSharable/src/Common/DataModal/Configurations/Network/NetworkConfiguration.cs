namespace Quanero.Sharable.Common.DataModal.Configurations.Network;

/// <summary>
/// "Network" section: connections per server for the shared HTTP handler.
/// </summary>
public class NetworkConfiguration
{
    public int MaxConnections { get; set; } = 10;
}
