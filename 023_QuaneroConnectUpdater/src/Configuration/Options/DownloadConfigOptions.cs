/*
 * Holds the download settings bound from the "Download" section, both on its own and inside
 * UpdaterConfigOptions; both download directories start empty, while the zip name, timeouts and
 * buffer size carry defaults.
 */
namespace Quanero.ConnectUpdater.Configuration.Options
{
    public class DownloadConfigOptions
    {
        public string DownloadDirectoryMac { get; set; } = string.Empty; //set during post configure
        public string DownloadDirectoryWin { get; set; } = string.Empty; //set during post configure
        public string ZipFileName { get; set; } = "update.zip";
        public int StreamReadTimeOutInSec { get; set; } = 120;
        public int MaxBufferSizeInKB { get; set; } = 1024;
        public int HttpClientTimeOutInSec { get; set; } = 120;
    }
}
