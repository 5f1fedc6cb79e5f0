/*
 * Opens a URL with the operating system's default handler and reports success as a bool. A failure
 * is logged, not thrown.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class BrowserLauncher : IBrowserLauncher
{
    private readonly ILogger<BrowserLauncher> _logger;

    public BrowserLauncher(ILogger<BrowserLauncher> logger)
    {
        _logger = logger;
    }

    public bool OpenUrl(string url)
    {
        try
        {
            _logger.LogInformation("Opening {Url} in browser", url);
            
            // UseShellExecute lets the shell resolve the URL to its registered handler, so the URL
            // is not run as an executable path.
            var processInfo = new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            };
            
            Process.Start(processInfo);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to open {Url} in browser", url);
            return false;
        }
    }
}
