namespace Quanero.Download.Contracts;

/// <summary>
/// Units follow the names, seconds and kilobytes, not milliseconds or bytes.
/// </summary>
public class DownloaderConfigOptions
{
    // 60 seconds
    public int StreamReadTimeOutInSec { get; set; } = 60;

    // 2MB or 2048 KB
    public int MaxBufferSizeInKB { get; set; } = 2048;

    // Required to Configure an HttpClient in IHttpClientFactory
    public string HttpClient { get; set; } = "DOWNLOAD";
}
