/*
 * Holds the install permission, token and download folder in private fields; null arguments mean
 * install is allowed and the token and folder are empty strings.
 */
namespace Quanero.Sharable.Common.DataModal.Configurations.Public;

public class ThinClientConfig {
    private readonly bool _isInstallAllowed;
    private readonly string _token;
    private readonly string _downloadFolder;

    public ThinClientConfig(bool? isInstallAllowed = null, string token = null, string downloadFolder = null) {
        _isInstallAllowed = isInstallAllowed ?? true;
        _token = token ?? string.Empty;
        _downloadFolder = downloadFolder ?? string.Empty;
    }
}
