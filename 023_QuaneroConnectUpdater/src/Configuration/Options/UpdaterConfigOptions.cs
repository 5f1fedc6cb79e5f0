/*
 * Groups the download, install and update-server settings; each property starts as a default
 * instance, so none is null before binding.
 */
namespace Quanero.ConnectUpdater.Configuration.Options;

public class UpdaterConfigOptions
{
    public DownloadConfigOptions Download { get; set; } = new();
    public InstallConfigOptions Install { get; set; } = new();
    public UpdateServerConfigOptions UpdateServer { get; set; } = new();
}
