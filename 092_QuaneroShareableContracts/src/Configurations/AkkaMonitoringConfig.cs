/*
 * Akka monitoring switch, on by default, plus the unhandled-message log level as text.
 */
namespace Quanero.Shareable.Contracts.Configurations;

public class AkkaMonitoringConfig
{
    public string UnhandledMessageLogLevel { get; set; } = "Warning";

    public bool Enabled { get; set; } = true;
}
