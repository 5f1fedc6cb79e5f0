namespace Quanero.Sharable.Common.DataModal.Configurations.Download;

/// <summary>
/// "Downloader" section. Units follow the names, seconds and kilobytes; a null HttpClient timeout
/// keeps the client's own.
/// </summary>
public class DownloaderConfigOptions
{
    public int StreamReadTimeOutInSec { get; set; } = 60;

    public int MaxBufferSizeInKB { get; set; } = 2048;

    public int? HttpClientTimeOutInSec { get; set; }

    public static DownloaderConfigOptions Create()
    {
        return new DownloaderConfigOptions();
    }
}
