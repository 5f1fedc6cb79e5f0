/*
 * Message naming a URL to download from and the directory to place the result in; the
 * constructor's targetPath becomes TargetDirectory.
 */
namespace ObleZo.Actor.Core.Messages;

public class StartDownload
{
    public string DownloadUrl { get; }

    public string TargetDirectory { get; }
    
    public StartDownload(string downloadUrl, string targetPath)
    {
        DownloadUrl = downloadUrl;
        TargetDirectory = targetPath;
    }
}
