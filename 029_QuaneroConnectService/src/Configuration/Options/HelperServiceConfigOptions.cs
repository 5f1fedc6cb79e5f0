namespace Quanero.ConnectService.Configuration.Options;

// Configuration options for the HelperService
public class HelperServiceConfigOptions {
    /// <summary>
    /// Empty by default; post-configuration resolves only a non-empty path.
    /// </summary>
    public string ExecutablePath { get; set; }=string.Empty;
    public string ClientId { get; set; }=string.Empty;
}
