namespace PelleMex.ZeroMqClient.Config;

/// <summary>
/// Logging section of the client configuration; the client reads none of its values yet.
/// </summary>
public class LoggingConfig
{
}
