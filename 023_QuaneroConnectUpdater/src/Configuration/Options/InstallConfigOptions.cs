namespace Quanero.ConnectUpdater.Configuration.Options;

public class InstallConfigOptions
{
    public string PkgFileName { get; set; } = "MTCPInstaller.pkg";
    public string MsiFileName { get; set; } = "MTCPInstaller.msi";

    /// <summary>
    /// Time after CancellationToken has been cancelled to let install complete.
    /// </summary>
    public int PostCancellationSleepMs { get; set; } = 5000;

    /// <summary>
    /// Required Authenticode signer subject substring (case-insensitive) for Windows MSI installer chains.
    /// </summary>
    public string RequiredSignerNameContains { get; set; } = "Vallania";
}
