namespace Quanero.Configuration.Contracts;

/// <summary>
/// Configuration values changed while the program runs; consumers see them after ReloadConfig.
/// </summary>
public interface IRuntimeConfiguration
{
    void SetConfig(string key, string? value);
    void ReloadConfig();
}
