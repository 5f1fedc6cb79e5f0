using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.Interface;
using Quanero.Shareable.Wrappers;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// Opens a URL in the user's default browser with the shared browser launcher (007); a failure
    /// to start it is reported as false.
    /// </summary>
    public class SystemProcess(ILogger<BrowserLauncher> logger) : BrowserLauncher(logger), ISystemProcess
    {
        public bool OpenBrowser(string url) => OpenUrl(url);
    }
}
